/// <summary>
/// Carries a callback, the caller's user data, an achievement type ID and a rewards-display flag
/// together.
/// </summary>
public class SetAchievementTaskEventData
{
    public SetAchievementTaskEventHandler mCallback;
    public object mUserData;
    public int mAchievementTypeID;
    public bool mDisplayRewards;
}
