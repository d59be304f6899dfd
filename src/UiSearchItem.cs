using UnityEngine;

/** 
 * UiSearchItem
 * 
 * Script that contains a search item. This script is attached to a 
 * SearchItem prefab instance used in the SearchMode. 
*/
public class UiSearchItem : MonoBehaviour
{
	private bool mIsVisible = false;
	private string mStickerName = string.Empty;

	private GameObject mSparkleParticles = null;
	
	[System.NonSerialized]
	public UiSearchMode _SearchMode = null;
	
	public bool pIsVisible
	{
		get { return mIsVisible; }
	}
	
	public string pStickerName
	{
		get { return mStickerName; }
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	/// <summary>
	/// Unity calls this when any camera starts rendering the item, the scene view included.
	/// </summary>
	public void OnBecameVisible()
    {
		mIsVisible = true;
		ShowSparkle(true);
    }
	
	public void OnBecameInvisible()
    {
		mIsVisible = false;
		ShowSparkle(false);
    }
	
	/// <summary>
	/// cam is not used.
	/// </summary>
	public void Init(Texture inTex, Camera cam, string stickerName)
	{
		// Only make it visible when its loaded
		renderer.enabled = true;
		renderer.material.mainTexture = inTex;
		mStickerName = stickerName;
			
	}
	
	// Show sparkle cause the item is not tapped yet
	private void ShowSparkle(bool show)
	{
		// Particles are created only while visible, only when a search mode is assigned, and only
		// once. Every other case, including show being true while they already exist, goes to the
		// else branch and destroys them.
		if (show && (_SearchMode != null) && (mSparkleParticles == null))
		{
			// only instantiate the particles once the object becomes visible
			mSparkleParticles = Instantiate(_SearchMode._SparkleParticles, transform.position, Quaternion.identity) as GameObject;
			// Put on the Collectibles layer so that cameras which render collectibles also render
			// the sparkle.
			UtUtilities.SetLayerRecursively(mSparkleParticles, LayerMask.NameToLayer("Collectibles"));
		}
		else
		{
			// destroy the particles once the object's not visible
			Destroy(mSparkleParticles);
			mSparkleParticles = null;
		}
	}
	
	/// <summary>
	/// The particles are a separate object, not a child, so they must be destroyed here explicitly.
	/// </summary>
	void OnDestroy()
	{
		// destroy any particles instantiated for this object as well
		if (mSparkleParticles != null)
		{
			Destroy(mSparkleParticles);
			mSparkleParticles = null;
		}
	}
}
