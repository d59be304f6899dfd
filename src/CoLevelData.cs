using UnityEngine;

/// <summary>
/// Static access to the level table in "RS_DATA/LevelData.bin". Lookups return -1 or default values
/// until the asynchronous load has set both the data and its container.
/// </summary>
public class CoLevelData
{
    public const string tsQuestLevelKey = "tsQuestLevel";

    public const string tfQuestLevelKey = "tfQuestLevel";
	
    public const string tsQuestLevelParamsKey = "tsQuestLevelParams";

    public const string tsQuestKey = "tsQuest";

    public const string tsStoreKey = "tsStore";

    private static UtData mData = null;
    private static UtContainer mContainer = null;
    private static string mContainerKey = string.Empty;

    /// <summary>
    /// Data class linking to this instance.
    /// </summary>
    public static UtData pData { get { return mData; } }

    /// <summary>
    /// Container linking to this instance.
    /// </summary>
    public static UtContainer pContainer { get { return mContainer; } }

    /// <summary>
    /// True if this instance is ready for usage.
    /// </summary>
    public static bool pIsReady { get { return ((mData != null) && (mContainer != null)); } }

    /// <summary>
    /// Returns SUCCESS as soon as the load is requested, so pIsReady may still be false afterwards.
    /// Calling again before the load completes requests another load.
    /// </summary>
    public static UtStatus Init()
    {
        UtStatus status = UtStatus.SUCCESS;
        if (pIsReady == false)
        {
            // Set before loading because the load handler reads it to pick the container.
            mContainerKey = tsQuestLevelKey;
            status = AssignData("LevelData.bin");
            if (status != UtStatus.SUCCESS)
            {
                Uninit();
            }
        }

        return status;
    }

    public static void Uninit()
    {
        if (mContainer != null) mContainer = null;
        if (mData != null) mData = null;
    }

	/// <summary>
	/// Gets data count for this instance.
	/// </summary>
	/// <returns>
	/// The record count.
	/// </returns>
	public static int GetRecordCount()
	{
        if (pIsReady == false) return 0;
        return mData.GetRecordCount(mContainer);
	}
	
	/// <summary>
	/// Gets the record index.
	/// </summary>
	/// <returns>
	/// The record index.
	/// </returns>
	/// <param name='inID'>
	/// The ID to search for.
	/// </param>
	public static int GetRecordIndex(uint inID)
	{
        if (pIsReady == false) return -1;
        // Matches inID against the tfQuestLevelKey column. Returns -1 when not ready.
        return mData.FindRecord<uint>(mContainer, 0, tfQuestLevelKey, inID);
	}
	
	/// <summary>
	/// Gets the value in the given container identified by its ID.
	/// </summary>
	/// <returns>
	/// Value of identifier type.
	/// </returns>
	/// <typeparam name='TYPE'>
	/// The value type.
	/// </typeparam>
	/// <param name='inKey'>
	/// The key to fetch.
	/// </param>
	/// <param name='inID'>
	/// The ID to obtain from.
	/// </param>
	/// <remarks>
	/// No error checking is given. TYPE is not constrained to value types.
	/// </remarks>
	public static TYPE GetValueByID<TYPE>(string inKey, uint inID)
    {
        int index = GetRecordIndex(inID);
        // A missing ID yields default(TYPE), e.g. 0 for uint, which reads the same as a stored
        // zero.
        if (index == -1) return default(TYPE);
        return GetValueByIndex<TYPE>(inKey, index);
	}
		
	/// <summary>
	/// Gets the value by zero-based index. No error checking.
	/// </summary>
	/// <returns>
	/// The value by index.
	/// </returns>
	/// <param name='inKey'>
	/// The key to obtain.
	/// </param>
	/// <param name='inIndex'>
	/// The index to obtain it from.
	/// </param>
	public static TYPE GetValueByIndex<TYPE>(string inKey, int inIndex)
    {
        if (pIsReady == false) return default(TYPE);
        return mData.GetValue<TYPE>(mContainer, inKey, inIndex);
    }

    #region HELPER_METHODS

    private static UtStatus AssignData(string inDataID)
    {
        // The load is asynchronous, so the returned status only means the request was made.
        RsResourceManager.Load("RS_DATA/" + inDataID, ResourceEventHandler, RsResourceType.DATA);
        return UtStatus.SUCCESS;
    }

    private static void ResourceEventHandler(string inURL, RsResourceLoadEvent inEvent, float inProgress, System.Object inObject)
    {
        if (inEvent == RsResourceLoadEvent.COMPLETE)
        {
            byte[] bytes = (byte[])inObject;
            // mData is kept even if reading fails, but pIsReady stays false because mContainer is
            // not set.
            mData = new UtData(bytes, true);

            if (mData.pLastStatus != UtStatus.SUCCESS)
            {
                Debug.LogError("ERROR: UTDATA UNABLE TO READ RESOURCE FROM: " + inURL);
                return;
            }

            mContainer = mData.GetContainer(mContainerKey);
            if (mContainer == null)
            {
                Debug.LogError("ERROR: UTDATA UNABLE TO FIND CONTAINER: " + mContainerKey);
                return;
            }
        }
        else if (inEvent == RsResourceLoadEvent.ERROR)
        {
            // On a load error nothing is assigned, so the class stays not ready.
            Debug.LogError("ERROR: UTDATA UNABLE TO LOAD RESOURCE AT: " + inURL);
        }
    }

    #endregion
}
