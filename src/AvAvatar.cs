/*
 * Static holder of the avatar object, its start location and state; PlayAnim and SetActive do
 * nothing while no avatar object is set.
 */
using System;
using UnityEngine;

public static class AvAvatar
{
	public static GameObject pObject { get; set; }
	public static string pStartLocation { get; set; }
	public static AvAvatarState pState { get; set; }

	public static void Destroy()
	{
		if (pObject != null)
			UnityEngine.Object.Destroy(pObject);
		pObject = null;
		pStartLocation = null;
		// The default is PAUSED, the enum's first member.
		pState = default(AvAvatarState);
	}

	public static void PlayAnim(string inName)
	{
		if (pObject != null && pObject.animation != null)
			pObject.animation.CrossFade(inName, 0.2f);
	}

	public static void SetActive(bool inActive)
	{
		if (pObject != null)
			pObject.SetActive(inActive);
	}
}
