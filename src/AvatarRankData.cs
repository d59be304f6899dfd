/*
 * Serializable record of one rank's clothing resource names, its 1-based rank index and its
 * colour, applied to an avatar through AvatarData. ApplyToAvatar sets the top and legs geometry
 * for the given gender and then calls ApplyRankColor. ApplyRankColor tints the avatar and, from
 * the avatar's minimum gauntlet rank upward, attaches a gauntlet to the right elbow joint.
 */
using UnityEngine;

/// <summary>
/// Data structre to store a avatar's cloth's for different ranks
/// </summary>
[System.Serializable]
public class AvatarRankData
{
	public string _BoyTopResName;
	public string _BoyBotResName;
	public string _GirlTopResName;
	public string _GirlBotResName;
	public string _FeetResName;
	
	public int _RankIdx = 0;
	
	
	public Color _RankColor = Color.yellow;
	
	private void ApplyGeomWIndex(string partType, string resName, int idx)
	{
		// Geometry is set only for a name with exactly three slash-separated parts, using its last
		// two, so "a/b/c" becomes "b/c". RestoreCurrentPartCheckBundle runs either way.
		string[] chunks = resName.Split('/');
		if (chunks.Length == 3)
			AvatarData.SetGeometry(partType, chunks[1] + "/" + chunks[2], idx);
		
		AvatarData.RestoreCurrentPartCheckBundle(partType);
	}
	
	
	public void ApplyRankColor(GameObject avatar)
	{
		AvatarData.ApplyAvatarRankStyle(avatar, _RankColor );
		AvAvatarRank rank = avatar.GetComponent<AvAvatarRank>();
		if (rank != null && _RankIdx >= rank._MinGauntletRank)	
		{
			Transform t = UtUtilities.FindChildTransform(avatar, "R_Elb_J");
			if (t != null)
			{
				// A new gauntlet copy is made on every call and is placed at the joint with zero
				// local offset and rotation.
				GameObject gl = (GameObject)MonoBehaviour.Instantiate(rank._Gauntlet);
				gl.transform.parent = t;
				gl.transform.localPosition = Vector3.zero;
				gl.transform.localRotation = Quaternion.identity;
			}
		}
	}
	
	/// <summary>
	/// Applies this rank's cloths to the current avatar
	/// </summary>
	public void ApplyToAvatar(GameObject avatar, Gender g)
	{
		
		// Index 0 is passed for both the top and the legs.
		int index = 0;
		if (g == Gender.Boy)
			ApplyGeomWIndex("Top", _BoyTopResName, index);
		else
			ApplyGeomWIndex("Top", _GirlTopResName, index);
		
		
		if (g == Gender.Boy)
			ApplyGeomWIndex("Legs", _BoyBotResName, index);
		else
			ApplyGeomWIndex("Legs", _GirlBotResName, index);
		
		ApplyRankColor(avatar);
		
	}
	
	public string GetDebugString()
	{
		string str = string.Empty;
		str += "\n_BoyTopResName : " + _BoyTopResName;
		str += "\n_BoyBotResName : " + _BoyBotResName;
		str += "\n_GirlTopResName : " + _GirlTopResName;
		str += "\n_GirlBotResName : " + _GirlBotResName;
		str += "\n_FeetResName : " + _FeetResName;
		str += "\n Rank color = " + _RankColor.ToString();
	    return str;
	}
	
	
}
