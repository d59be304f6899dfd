/// <summary>
/// This class is used to store our input_userdata for the given callbacks.
/// </summary>
public class UMDCD
{
    public UserMissionDataEventHandler _Callback;
    public object _InUserData;
    public string _SceneName;

    /// <summary>
    /// Stores the arguments as given; null callback, user data or scene name are kept unchanged.
    /// </summary>
    public UMDCD( string sceneName, UserMissionDataEventHandler callback, object inUserData )
    {
        _Callback = callback;
        _InUserData = inUserData;
        _SceneName         = sceneName;
    }
}
