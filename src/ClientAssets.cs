/// <summary>
/// Delegate signature taking a Unity texture and an untyped user data object.
/// </summary>
public delegate void AvPhotoCallback(UnityEngine.Texture tex, object inUserData);
