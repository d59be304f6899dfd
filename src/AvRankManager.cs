/*
 * Holds a static table of 128 avatar rank entries read from UserRankData and applies an entry's
 * clothes and colour to the avatar. SetAvatarRank and SetAvatarRankColor both build the table
 * through InitRankData on first use, then index it with a 1-based rank ID. The current rank and
 * gender are kept statically so that a repeated request for the same pair does nothing.
 */
using UnityEngine;

/// <summary>
/// Manages ranks in the avatar
/// </summary>

public class AvRankManager : MonoBehaviour
{
	
	public static AvatarRankData[]	pRankData		= null;
	
	// Current rank
	public static AvatarRankData    pCurRank 		= null;
	public static AvRankManager		pInstance		= null;
	
	// the rank gender -- we do this to avoid reseting the avatar rank of the gender change on the fly
	public static Gender			pCurGender;
	
	/// <summary>
	/// Set avatar rank
	/// </summary>
	/// <param name="rankID"> rankID = 1..128 </param>
	public static void SetAvatarRank(int rankID)
	{	
		if (pRankData == null)
			InitRankData();
		
		// Skipping needs both rank and gender to match, so a gender change at the same rank still
		// reapplies the clothes. A rankID outside 1..128 throws IndexOutOfRangeException here.
		if (pCurRank == pRankData[rankID-1] && pCurGender == AvatarData.GetGender())
			return;
		
		pCurGender    = AvatarData.GetGender();
		pCurRank 	  = pRankData[rankID-1];
		pRankData[rankID-1].ApplyToAvatar(AvAvatar.pObject, pCurGender);
	}
	
	
	/// <summary>
	/// Initialize rank data from the UserRankData table
	/// </summary>
	public static void InitRankData()
	{
		
		// Table slot i holds the UserRankData row i+1, so slots 0..127 cover rank IDs 1..128.
		int numRanks = 128;
				
		pRankData  		    = new AvatarRankData[numRanks];
		
		// A resource name left empty in a row inherits the last non-empty value from a lower rank.
		// For example, if rank 3 sets BoyTopResName and ranks 4 and 5 leave it empty, ranks 4 and
		// 5 reuse rank 3's name. Ranks before the first value stay empty.
		string lastBoyTop = string.Empty;
		string lastBoyBot = string.Empty;
		string lastGrlTop = string.Empty;
		string lastGrlBot = string.Empty;
		string lastFeet = string.Empty;
		Color  lastColor  = Color.white;
		
		for (int i = 0; i < numRanks; ++i)
		{
			pRankData[i] 				= new AvatarRankData();
			pRankData[i]._BoyTopResName = UserRankData.GetAttribute<string>(i+1, "BoyTopResName", string.Empty);
			if (pRankData[i]._BoyTopResName == string.Empty)
				pRankData[i]._BoyTopResName = lastBoyTop;
			else 
				lastBoyTop = pRankData[i]._BoyTopResName;
			
			pRankData[i]._BoyBotResName = UserRankData.GetAttribute<string>(i+1, "BoyBotResName", string.Empty);
			if (pRankData[i]._BoyBotResName == string.Empty)
				pRankData[i]._BoyBotResName = lastBoyBot;
			else 
				lastBoyBot = pRankData[i]._BoyBotResName;
			
			pRankData[i]._GirlTopResName = UserRankData.GetAttribute<string>(i+1, "GirlTopResName", string.Empty);
			if (pRankData[i]._GirlTopResName == string.Empty)
				pRankData[i]._GirlTopResName = lastGrlTop;
			else 
				lastGrlTop = pRankData[i]._GirlTopResName;
			
			pRankData[i]._GirlBotResName = UserRankData.GetAttribute<string>(i+1, "GirlBotResName", string.Empty);
			if (pRankData[i]._GirlBotResName == string.Empty)
				pRankData[i]._GirlBotResName = lastGrlBot;
			else 
				lastGrlBot = pRankData[i]._GirlBotResName;
			
			pRankData[i]._FeetResName = UserRankData.GetAttribute<string>(i+1, "FeetResName", string.Empty);
			if (pRankData[i]._FeetResName == string.Empty)
				pRankData[i]._FeetResName = lastFeet;
			else 
				lastFeet = pRankData[i]._FeetResName;
			
			//---- Get the color for the rank

			string colorStr = UserRankData.GetAttribute<string>(i+1,  "Color", string.Empty);
			// A rank without a usable colour string gets lastColor, which stays white throughout
			// the loop.
			pRankData[i]._RankColor = lastColor;
			if (colorStr != string.Empty)
			{
				string[] substrings = colorStr.Split(',');
				
				// Only exactly three comma-separated parts are used, for example "1,0.5,0"
				// supplying r, g and b in that order, with 1.0 passed as each part's fallback. Any
				// other count leaves the colour at lastColor.
				if (substrings.Length == 3)
				{
					pRankData[i]._RankColor.r = UtStringUtil.ParseForNumber<float>(substrings[0], 1.0f);
					pRankData[i]._RankColor.g = UtStringUtil.ParseForNumber<float>(substrings[1], 1.0f);
					pRankData[i]._RankColor.b = UtStringUtil.ParseForNumber<float>(substrings[2], 1.0f);
				}
			}
			
			pRankData[i]._RankIdx = i + 1;
			
		}
	}

	/// <summary>
	/// Applies only the rank's colour and gauntlet to the given avatar, building the table first if
	/// needed. rankID is 1-based here as well.
	/// </summary>
	public static void SetAvatarRankColor( GameObject avatar, int rankID)
	{	
		if (pRankData == null)
			InitRankData();
		
		pRankData[rankID-1].ApplyRankColor(avatar);
	}
}
