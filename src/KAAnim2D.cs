using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Flip-book animations of the UISprite on its object: Play(i) shows anim i's sprites one after the
// other at its frame rate, over and over.
public class KAAnim2D : MonoBehaviour
{
	[Serializable]
	public class Anim
	{
		public string[] _SpriteNames = new string[0];
		public float _FPS = 10.0f;
	}

	public Anim[] _Anims = new Anim[0];

	Anim mAnim;
	float mTime;

	public void Play(int inIndex)
	{
		mAnim = _Anims[inIndex];
		mTime = 0.0f;
	}

	void Update()
	{
		UISprite lSprite = GetComponent<UISprite>();
		if (mAnim == null || lSprite == null || mAnim._SpriteNames.Length == 0)
			return;
		mTime += Time.deltaTime;
		lSprite.spriteName = mAnim._SpriteNames[(int)(mTime * mAnim._FPS) % mAnim._SpriteNames.Length];
	}
}
