using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The credits: _CreditsText scrolls up _ScrollSpeed a second until it has gone _ScrollDistance,
// then _MessageObject gets EndScroll and the credits close.
public class KAUiCreditsScroll : KAUI
{
	public GameObject _MessageObject;
	public KAWidget _CreditsText;
	public float _ScrollSpeed = 100.0f;
	public float _ScrollDistance = 600.0f;

	float mScrolled = 0.0f;

	protected override void Update()
	{
		base.Update();
		float lStep = Mathf.Min(_ScrollSpeed * Time.deltaTime, _ScrollDistance - mScrolled);
		mScrolled += lStep;
		if (_CreditsText != null)
			_CreditsText.transform.localPosition += new Vector3(0.0f, lStep, 0.0f);
		if (mScrolled >= _ScrollDistance)
		{
			if (_MessageObject != null)
				_MessageObject.SendMessage("EndScroll", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
