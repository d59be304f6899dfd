/*
 * Plain data holder grouping a texture, a tint color and a pixel inset rectangle.
 */
using UnityEngine;


public class JoyStickInfo
{
	public Texture2D _Texture;
	public Color _Color;
	public Rect _PixelInset;
}
