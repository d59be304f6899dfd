/// <summary>
/// Has no state; an empty public constructor is its sole declared member.
/// </summary>
public class UserInfoExt
{
    public UserInfoExt()
    {
    }
}
