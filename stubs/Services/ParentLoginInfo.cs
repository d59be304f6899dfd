// Stand-in for the maker's game server: the answer to a parent or guest login.
public class ParentLoginInfo
{
	public string ApiToken { get; set; }
	public string UserID { get; set; }
	// The names of the parent's children.
	public string[] ChildList { get; set; }
}
