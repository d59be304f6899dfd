// Stand-in for the maker's game server: the player's avatar data.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AvatarData
{
	// The avatar last read from the server.
	public static AvatarData pInstance { get; set; }

	public Gender GenderType { get; set; }
	// Part type -> the resource of the geometry the avatar wears there.
	public Dictionary<string, string> Parts { get; set; } = new Dictionary<string, string>();

	// The rank's colour on every part the avatar wears.
	public static void ApplyAvatarRankStyle(GameObject inAvatar, Color inColor)
	{
		foreach (Renderer renderer in inAvatar.GetComponentsInChildren<Renderer>(true))
			renderer.material.color = inColor;
	}

	// The geometry resource of the avatar's part of that type; a part holds one geometry here (index 0).
	public static void SetGeometry(string inPartType, string inGeometry, int inIndex)
	{
		if (pInstance != null)
			pInstance.Parts[inPartType] = inGeometry;
	}

	public static AvatarData CreateDefault()
	{
		return new AvatarData();
	}

	public static Gender GetGender()
	{
		return pInstance != null ? pInstance.GenderType : Gender.Boy;
	}

	// Puts the current part of that type back on the avatar object, as a copy of its geometry resource;
	// a part whose resource is not there is left as it is.
	public static void RestoreCurrentPartCheckBundle(string inPartType)
	{
		string geometry;
		if (pInstance == null || AvAvatar.pObject == null || !pInstance.Parts.TryGetValue(inPartType, out geometry))
			return;
		GameObject part = RsResourceManager.LoadAssetFromResources(geometry) as GameObject;
		if (part == null)
			return;
		Transform old = AvAvatar.pObject.transform.Find(inPartType);
		if (old != null)
			UnityEngine.Object.Destroy(old.gameObject);
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(part);
		go.name = inPartType;
		go.transform.parent = AvAvatar.pObject.transform;
	}
}
