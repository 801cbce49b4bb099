/*
 * Clicking this cupboard item switches the CakeManager to the item's decoration mode, opens its
 * menu through MenuManager and plays its window sound.
 */
using UnityEngine;

public class CupboardItemEvent : MonoBehaviour {

    private MenuManager menuManager;
    private CakeManager cakeManager;
    public GameObject menu;
    public DecorationMode mode;
	
	public SoundAsset windowSound;

	// Use this for initialization
	void Start () {
		var go = GameObject.Find("MenuManager");
		if(go != null)
		{
			menuManager = go.GetComponent<MenuManager>();
		}
		go = GameObject.Find("CakeManager");
		if(go != null)
		{
			cakeManager = go.GetComponent<CakeManager>();
		}
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

	void OnMouseDown()
	{
		// If no MenuManager was found in the scene, the click is ignored.
		if(menuManager == null) 
		{
			return;
		}
		cakeManager.decorationMode = mode;
		menuManager.SummonMenu(gameObject, menu);

        Singleton<Toolbox>.Instance.PlaySound(windowSound, 0f);
    }
}
