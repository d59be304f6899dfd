using UnityEngine;

/******************************************************************************
 * ObjRefManager
 * holds the references to UI objects applicable for any scenes. This
 * script is attached to the persistent object of the game.
 * All edits are done through the inspector.
 *****************************************************************************/
public class ObjRefManager : MonoBehaviour
{
	// KAUi
	public UiChildSelection _UiChildSelection = null;
	/// <summary>
	/// Every UI reference stays null until that UI's own Awake assigns itself here, so callers must
	/// not use these before the owning scene has loaded.
	/// </summary>
	public UIRegisterLoginPanel _UIRegisterLoginPanel = null;
	public KAUiParents _KAUiParents = null;
	public UIAddPlayerPage _UIAddPlayerPage = null;
	public KAUiTitle _KAUiTitle = null;
	public UiLogIn _UiLogIn = null;
	public UiChildLogIn _UiChildLogIn = null;
	public UiRegister _UiRegister = null;
	public UiAuthorize _UiAuthorize = null;
	public UiAddChild _UiAddChild = null;
	public UiPasswordRecover _UiPasswordRecover = null;

	// Store not available message:
	public LocaleString _NoNetworkTitleMsg = new LocaleString("Connection Error!");
	public LocaleString _NoNetworkMsg = new LocaleString("Oops! You have lost connection to the server! Please check your connection and retry again.");
	public LocaleString _StoreUnavailableMsg = new LocaleString("Store Unavailable, try later.");
		
	public UiMoreGames _UiMoreGames = null;

	/// <summary>
	/// Assigned in Awake; if a second ObjRefManager wakes up later, it replaces this reference and
	/// the earlier object is not destroyed.
	/// </summary>
	private static ObjRefManager mInstance = null;		// Singleton instance of manager
	
	public static ObjRefManager pInstance
	{
		get { return mInstance; }
	}
	
	// mInstance is set earlier than other scripts.
	void Awake()
	{
		mInstance = this;

		// The values persist through load level calls.
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Clears only the KAUi fields above; the LocaleString messages and _UiMoreGames keep their
	/// values.
	/// </summary>
	public void ResetObjReferences() {
		_UiChildSelection = null;	
		_UIRegisterLoginPanel = null;
		_KAUiParents = null;
		_UIAddPlayerPage = null;	
		_KAUiTitle = null;
		_UiLogIn = null;
		_UiChildLogIn = null;
		_UiRegister = null;
		_UiAuthorize = null;
		_UiAddChild = null;
		_UiPasswordRecover = null;
	}
}
