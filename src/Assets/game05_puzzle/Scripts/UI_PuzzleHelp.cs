/*
 * Toggles a hint button: each click flips a flag, shows the pressed or normal sprite, and passes
 * the flag to PuzzleManager's setHintActive.
 */
using UnityEngine;

public class UI_PuzzleHelp : MonoBehaviour
{
    public Sprite normal;
    public Sprite pressed;
    public Texture2D fadeTexture;

    /// <summary>
    /// Starts false, so the setState(true) call in Start passes the change check and turns hints
    /// on.
    /// </summary>
    bool state;

    void Start()
    {
        setState(true);
    }
	
    void setState(bool newState)
    {
        if (state != newState)
        {
            state = newState;
            setStateTexture(state);
            GameObject managerObj = GameObject.Find("PuzzleManager");
            // Without a PuzzleManager object, only the sprite changes.
            if (managerObj != null)
            {
                managerObj.GetComponent<PuzzleManager>().setHintActive(state);
            }
        }
    }

   
    void setStateTexture(bool st)
    {
        if(st)
        {
            GetComponent<SpriteRenderer>().sprite = pressed;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = normal;
        }
    }

    void OnMouseDown()
    {
        setState(!state);
    }
	void OnMouseUp()
	{
	}
}
