/*
 * Plays the reverse pop for a GUI element: the scale and alpha key arrays each run as back-to-back
 * NGUI tweens started by delayed coroutines, with the two tracks running side by side, and
 * OnComplete is invoked once the longer track has finished. Nothing is reset first, so the tweens
 * start from the element's current scale and colours.
 */
using UnityEngine;
using System.Collections;

public class PopFadeOut : GUIBehaviourAnim
{
    public AnimScaleKey[] _ScaleKeys = new AnimScaleKey[] {new AnimScaleKey(new Vector3(1.2f, 1.2f, 1.2f), 0.2f),
																new AnimScaleKey(new Vector3(0.5f, 0.5f, 0.5f), 0.3f)};
	
	public AnimAlphaKey[] _AlphaKeys = new AnimAlphaKey[] {new AnimAlphaKey(1f, 0.2f), new AnimAlphaKey(0f, 0.3f)};
	
	protected override void StartAnim()
	{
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
		
		// With the defaults, scale goes to 1.2 over 0.2 s and then to 0.5 over 0.3 s, and alpha
		// goes to 1 and then to 0 over the same spans, so both tracks and OnComplete land at 0.5
		// s.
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
