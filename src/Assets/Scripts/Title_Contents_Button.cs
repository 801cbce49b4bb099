using UnityEngine;
using Soomla.Store;

// A title contents button: a tap opens its page or game; while locked (no free play left and
// the full game not owned) it looks grey and a tap summons the pay wall.
public class Title_Contents_Button : MonoBehaviour
{
	public string sceneName;
	public bool freeAccess = true;
	public bool locked = false;

	void Start ()
	{
		UpdateButton ();
	}

	bool IsOpen ()
	{
		// Open if free, unlocked or the full game is owned, so locked only matters when freeAccess
		// is false.
		return freeAccess || !locked || LocalStoreInfo.full_game;
	}

	public void UpdateButton ()
	{
		// Start sets the tint only once; call this again after the lock or ownership changes.
		GetComponent<SpriteRenderer> ().color = IsOpen () ? Color.white : new Color (0.5f, 0.5f, 0.5f);
	}

	void OnMouseUp ()
	{
		if (IsOpen ())
			Application.LoadLevel (sceneName);
		else
			GameObject.Find ("PayWall").GetComponent<PayWall> ().Summon ();
	}
}
