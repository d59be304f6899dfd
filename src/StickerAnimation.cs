/*
 * Drives idle animations for a sticker as a small state machine. DoStart records the transform's
 * original position, rotation and scale, hands the transform to the four sub-animations and draws
 * an idle time. Update then waits in NONE until that idle time passes and switches to a random
 * animation, ticks the active sub-animation each frame, and returns to NONE when its Update
 * reports false. Entering NONE puts the transform back to the recorded pose and restarts the idle
 * timer, so each animation plays from the same starting pose.
 */
using UnityEngine;
using System;

public class StickerAnimation : MonoBehaviour
{	
	/// <summary>
	/// Random picks draw from NONE + 1 up to but not including MAX, that is FLICK, WOBBLE or
	/// ROTATE_CLOCKWISE; ROTATE_3D sits after MAX and is reached only through an explicit
	/// SwitchState call.
	/// </summary>
	[Serializable]
	public enum AnimationType
	{
		NONE = 0,
		FLICK,
		WOBBLE,
		ROTATE_CLOCKWISE,
		MAX,
		ROTATE_3D
	}
	
	[Serializable]
	public class StickerFlick
	{
		[NonSerialized]
		public AnimationType _Type = AnimationType.FLICK;
		public bool     _Enable;
		public MinMax   _ScaleFactor;
		public MinMax   _Speed;
		public MinMax   _Time;
		
		private float   mScaleFactor;
		private float   mSpeed;
		private float   mTime;
		[NonSerialized] public Transform mTransform;
		bool mScaleUp = true;
		Vector3 mStartScale;
		Vector3 mEndScale;
		private float mTimer;
		
		/// <summary>
		/// Like the other sub-animation copy constructors, this copies only the configured fields;
		/// the runtime fields are filled by Start, and mTransform by the owner's DoStart.
		/// </summary>
		public StickerFlick(StickerFlick flick)
		{
			_Enable = flick._Enable;
			_ScaleFactor = flick._ScaleFactor;
			_Speed = flick._Speed;
			_Time = flick._Time;
			_Type = flick._Type;
		}
		
		public void Start()
		{
			mScaleFactor = _ScaleFactor.GetRandValue();
			mSpeed = _Speed.GetRandValue();
			mTime = _Time.GetRandValue();
			mScaleUp = true;
			mStartScale = mTransform.localScale;
			// For a start scale of 1 and a factor of 0.2, the end scale is 1.2.
			mEndScale = mStartScale + (mStartScale * mScaleFactor);
			
			mTimer = 0f;
		}
		
		public bool Update()
		{
			// Returning false, whether because the animation is disabled or its time is up, makes
			// the owner switch to NONE, which restores the original scale.
			if (_Enable == false) return false;
			
			mTimer += Time.deltaTime;
			
			if (mTimer > mTime) { return false; }
			
			if (mScaleUp)
			{
				if (mTransform.localScale.x < mEndScale.x)
				{
					mTransform.localScale += (mTransform.localScale * mScaleFactor) * mSpeed * Time.deltaTime;
				}
				else
				{
					// The frame that flips direction changes nothing, and only the x component is
					// compared, so the scale is treated as uniform.
					mScaleUp = false;
				}
			}
			else
			{
				if (mTransform.localScale.x > mStartScale.x)
				{
					mTransform.localScale -= (mTransform.localScale * mScaleFactor) * mSpeed * Time.deltaTime;
				}
				else
				{
					mScaleUp = true;
				}
			}
			
			return true;
		}
	}
	
	[Serializable]
	public class StickerWobble
	{
		[NonSerialized]
		public AnimationType _Type = AnimationType.WOBBLE;
		
		public bool     _Enable;
		public MinMax   _MoveFactor;
		public MinMax   _Speed;
		public MinMax   _Time;
		
		private float   mMoveFactor;
		private float   mSpeed;
		private float   mTime;
		[NonSerialized] public Transform mTransform;
		
		private Vector3 mLeftPos;
		private Vector3 mRightPos;
		bool mMoveLeft = true;
		private float mTimer;
		
		private Vector3 mPosition = Vector3.zero;
		
		public StickerWobble(StickerWobble anim)
		{
			_Enable = anim._Enable;
			_Speed = anim._Speed;
			_Time = anim._Time;
			_MoveFactor = anim._MoveFactor;
			_Type = anim._Type;
		}
		
		public void Start()
		{
			mMoveFactor = _MoveFactor.GetRandValue();
			mSpeed = _Speed.GetRandValue();
			mTime = _Time.GetRandValue();
			
			mMoveLeft = true;
			mLeftPos = mTransform.localPosition - new Vector3(mMoveFactor, 0f, 0f);
			mRightPos = mTransform.localPosition + new Vector3(mMoveFactor, 0f, 0f);
			
			mTimer = 0f;
		}
		
		public bool Update()
		{
			if (_Enable == false) return false;
			
			mTimer += Time.deltaTime;
			
			if (mTimer > mTime) { return false; }
			
			mPosition = mTransform.localPosition;
			
			if (mMoveLeft)
			{
				if (mTransform.localPosition.x > mLeftPos.x)
				{
					mPosition.x -= mSpeed * Time.deltaTime;
				}
				else
				{
					mMoveLeft = false;
				}
			}
			else
			{
				if (mTransform.localPosition.x < mRightPos.x)
				{
					mPosition.x += mSpeed * Time.deltaTime;
				}
				else
				{
					mMoveLeft = true;
				}
			}
			
			mTransform.localPosition = mPosition;
			
			return true;
		}

	}
	
	[Serializable]
	public class StickerRotate
	{
		[NonSerialized]
		public AnimationType _Type = AnimationType.ROTATE_CLOCKWISE;
		
		public bool     _Enable;
		public MinMax   _Speed;
		public MinMax   _Time;
		
		private float   mSpeed;
		private float   mTime;
		[NonSerialized] public Transform mTransform;
		private float mTimer;
		
		public StickerRotate(StickerRotate anim)
		{
			_Enable = anim._Enable;
			_Speed = anim._Speed;
			_Time = anim._Time;
			_Type = anim._Type;
		}
		
		public void Start()
		{
			mSpeed = _Speed.GetRandValue();
			mTime = _Time.GetRandValue();
			
			mTimer = 0f;
		}
		
		public bool Update()
		{
			if (_Enable == false) return false;
			
			mTimer += Time.deltaTime;
			
			if (mTimer > mTime) { return false; }
			
			mTransform.RotateAround(mTransform.position, mTransform.forward, Time.deltaTime * mSpeed);
			
			return true;
		}
	}

	[Serializable]
	public class StickerRotate3D
	{
		[NonSerialized]
		public AnimationType _Type = AnimationType.ROTATE_3D;
		
		public bool     _Enable;
		public MinMax   _Speed;
		public MinMax   _Time;
		
		private float   mSpeed;
		private float   mTime;
		[NonSerialized] public Transform mTransform;
		private float mTimer;
		
		public StickerRotate3D(StickerRotate3D anim)
		{
			_Enable = anim._Enable;
			_Speed = anim._Speed;
			_Time = anim._Time;
			_Type = anim._Type;
		}
		
		public void Start()
		{
			mSpeed = _Speed.GetRandValue();
			mTime = _Time.GetRandValue();
			
			mTimer = 0f;
		}
		
		public bool Update()
		{
			if (_Enable == false) return false;
			
			mTimer += Time.deltaTime;
			
			if (mTimer > mTime) { return false; }
			
			mTransform.RotateAround(mTransform.position, mTransform.up, Time.deltaTime * mSpeed);
			
			return true;
		}
	}
	
	
	public StickerFlick _FlickAnimation;
	public StickerRotate _RotateAnimation;
	public StickerRotate3D _Rotate3DAnimation;
	public StickerWobble _WobbleAnimation;
	
	public MinMax _IdleTime;
	public bool _KeepRePlayingAnims = true;
	
	private Vector3 mOriginalPosition;
	private Quaternion mOriginalRotation;
	private Vector3 mOriginalScale;
	
	private float mIdleTime;
	private float mTimer;
	
	private AnimationType mCurrentType;
	
	private bool mIsInitialized = false;
	
	/// <summary>
	/// Takes another sticker's settings and then runs DoStart, so the current transform becomes the
	/// pose this sticker returns to.
	/// </summary>
	public void CopyConstructor(StickerAnimation anim)
	{
		_FlickAnimation = new StickerAnimation.StickerFlick(anim._FlickAnimation);
		_IdleTime = anim._IdleTime;
		_KeepRePlayingAnims = anim._KeepRePlayingAnims;
		_Rotate3DAnimation = new StickerAnimation.StickerRotate3D(anim._Rotate3DAnimation);
		_RotateAnimation = new StickerAnimation.StickerRotate(anim._RotateAnimation);
		_WobbleAnimation = new StickerAnimation.StickerWobble(anim._WobbleAnimation);
		
		
		DoStart();
	}
	
	/// <summary>
	/// Set by PlayRandomAnim when it is called before DoStart has run, so the random pick is made
	/// only once the transforms are wired.
	/// </summary>
	bool mPlayAnimationOnStart = false;
	public void DoStart()
	{
		mOriginalPosition = transform.localPosition;
		mOriginalRotation = transform.rotation;
		mOriginalScale = transform.localScale;
		
		_FlickAnimation.mTransform = transform;
		_RotateAnimation.mTransform = transform;
		_Rotate3DAnimation.mTransform = transform;
		_WobbleAnimation.mTransform = transform;
		
		mIdleTime = _IdleTime.GetRandValue();
		if (mPlayAnimationOnStart)
		{
			SwitchState((AnimationType)UnityEngine.Random.Range((int)AnimationType.NONE + 1, (int)AnimationType.MAX));
			mPlayAnimationOnStart = false;
		}

		mIsInitialized = true;
	}
	
	/// <summary>
	/// Changes only the recorded position that NONE restores; the transform itself moves on the
	/// next switch to NONE.
	/// </summary>
	public void SetPosition(Vector3 position)
	{
		mOriginalPosition = position;
	}
	
	public void PlayRandomAnim()
	{
		if (mIsInitialized)
		{
			SwitchState((AnimationType)UnityEngine.Random.Range((int)AnimationType.NONE + 1, (int)AnimationType.MAX));
		}
		else
		{
			mPlayAnimationOnStart = true;
		}
	}
	
	public void Update()
	{
		if (mCurrentType == AnimationType.FLICK)
		{
			if (_FlickAnimation.Update() == false)
			{
				SwitchState(AnimationType.NONE);
			}
		}
		else if (mCurrentType == AnimationType.ROTATE_CLOCKWISE)
		{
			if (_RotateAnimation.Update() == false)
			{
				SwitchState(AnimationType.NONE);
			}
		}
		else if (mCurrentType == AnimationType.ROTATE_3D)
		{
			if (_Rotate3DAnimation.Update() == false)
			{
				SwitchState(AnimationType.NONE);
			}
		}
		else if (mCurrentType == AnimationType.WOBBLE)
		{
			if (_WobbleAnimation.Update() == false)
			{
				SwitchState(AnimationType.NONE);
			}
		}
		else if (mCurrentType == AnimationType.NONE)
		{
			// mIdleTime is drawn once in DoStart, so every idle gap has the same length; with
			// _KeepRePlayingAnims false, the sticker stays in NONE.
			mTimer += Time.deltaTime;
			
			if (mTimer > mIdleTime)
			{
				if (_KeepRePlayingAnims)
				{
					SwitchState((AnimationType)UnityEngine.Random.Range((int)AnimationType.NONE + 1, (int)AnimationType.MAX));
				}
			}
		}
	}
	
	public void SwitchState(AnimationType type)
	{
		if (type == AnimationType.FLICK)
		{
			_FlickAnimation.Start();
		}
		else if (type == AnimationType.ROTATE_CLOCKWISE)
		{
			_RotateAnimation.Start();
		}
		else if (type == AnimationType.ROTATE_3D)
		{
			_Rotate3DAnimation.Start();
		}
		else if (type == AnimationType.WOBBLE)
		{
			_WobbleAnimation.Start();
		}
		
		// The active sub-animation leaves the transform offset, rotated or scaled, so returning to
		// NONE resets it along with the idle timer.
		if (type == AnimationType.NONE)
		{
			transform.localPosition = mOriginalPosition;
			transform.rotation = mOriginalRotation;
			transform.localScale = mOriginalScale;
			
			mTimer = 0f;
		}
		
		mCurrentType = type;
	}
	
	/// <summary>
	/// Restores rotation and scale and resets the idle timer, but leaves the position and the
	/// current state as they are.
	/// </summary>
	public void StopAnimation()
	{
		transform.rotation = mOriginalRotation;
		transform.localScale = mOriginalScale;
			
		mTimer = 0f;
	}
}
