/*
 * Pops a GUI element in while fading it up: StartAnim zeroes its scale and its first child
 * UISprite's alpha, then starts one coroutine per key. Each coroutine waits out the summed
 * durations of the earlier keys in its array before starting an NGUI tween, so keys in one array
 * run back to back while the scale and alpha tracks run side by side.
 */
using UnityEngine;
using System.Collections;

public class PopFadeIn : GUIBehaviourAnim
{

    public AnimScaleKey[] _ScaleKeys = new AnimScaleKey[] {new AnimScaleKey(new Vector3(1.2f, 1.2f, 1.2f), 0.3f),
																new AnimScaleKey(new Vector3(1.0f, 1.0f, 1.0f), 0.2f)};
	
	public AnimAlphaKey[] _AlphaKeys = new AnimAlphaKey[] {new AnimAlphaKey(1f, 0.3f)};
	
	protected override void StartAnim()
	{
		if(_ScaleKeys.Length > 0)
		{
			this.gameObject.transform.localScale = Vector3.zero;
		}
		
		if(_AlphaKeys.Length > 0)
		{
			UISprite sprite = (UISprite)this.gameObject.GetComponentInChildren(typeof(UISprite));
			if(sprite != null)
			{
				Color spriteColor = sprite.color;
				spriteColor.a = 0f;
				sprite.color = spriteColor;
			}
		}
		
		float delay = 0f;
		for(int i = 0; i < _ScaleKeys.Length; i++)
		{
			StartCoroutine(AnimateScale(_ScaleKeys[i]._ScaleValue, _ScaleKeys[i]._Duration, delay));
			delay += _ScaleKeys[i]._Duration;
		}
		
		float alphaDelay = 0f;
		for(int i = 0; i < _AlphaKeys.Length; i++)
		{
			StartCoroutine(AnimateAlpha(_AlphaKeys[i]._AlphaValue, _AlphaKeys[i]._Duration, alphaDelay));
			alphaDelay += _AlphaKeys[i]._Duration;
		}
		
		// With the default keys, scale ends at 0.3 + 0.2 = 0.5 s and alpha at 0.3 s, so OnComplete
		// fires at 0.5 s, when the longer track is done.
		Invoke("OnComplete", Mathf.Max(delay, alphaDelay));
	}
	
	private IEnumerator AnimateScale(Vector3 scaleValue, float duration, float delay)
	{
		if(delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		TweenScale.Begin(gameObject, duration, scaleValue);
	}
	
	private IEnumerator AnimateAlpha(float alpha, float duration, float delay)
	{
		if(delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		
		// Every child UISprite and UILabel fades, keeping the RGB it has when the wait ends and
		// changing only alpha.
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>();
		foreach(UISprite sprite in sprites)
		{
			Color spriteColor = sprite.color;
			spriteColor.a = alpha;
			TweenColor.Begin(sprite.gameObject, duration, spriteColor);
		}
		
		UILabel[] labels = gameObject.GetComponentsInChildren<UILabel>();
		foreach(UILabel label in labels)
		{
			Color labelColor = label.color;
			labelColor.a = alpha;
			TweenColor.Begin(label.gameObject, duration, labelColor);
		}
	}
	
	protected override void OnComplete()
	{
		base.OnComplete();
	}
}
