/*
 * Steps a UISprite through atlas and sprite-name frames: a coroutine applies each SpriteKey once
 * the durations of the earlier keys have elapsed, and OnComplete follows the sum of all durations.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SpriteKey
{
	public UIAtlas	_Atlas;
	public string 	_SpriteName = string.Empty;
	public float 	_Duration;
	
	public SpriteKey(UIAtlas atlas, string spriteName, float duration)
	{
		_Atlas = atlas;
		_SpriteName = spriteName;
		_Duration = duration;
	}
}

public class SpriteSetAnim : GUIBehaviourAnim
{
	
	public UISprite _Sprite;
	public SpriteKey[] _SpriteKeys;
	
	protected override void StartAnim()
	{
		float delay = 0f;
		foreach(SpriteKey key in _SpriteKeys)
		{
			StartCoroutine(SetSprite(key._SpriteName, key._Atlas, delay));
			delay += key._Duration;
		}
		
		// Keys of 0.1 s and 0.2 s swap the sprite at 0 s and 0.1 s, and the animation completes at
		// 0.3 s.
		Invoke("OnComplete", delay);
	}
	
	private IEnumerator SetSprite(string spriteName, UIAtlas atlas, float delay)
	{
		if(delay > 0f)
		{
			yield return new WaitForSeconds(delay);
		}
		_Sprite.atlas = atlas;
		_Sprite.spriteName = spriteName;
	}
	
	protected override void OnComplete()
	{
		base.OnComplete();
	}
}
