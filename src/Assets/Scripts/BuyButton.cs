/*
 * Drives a buy button. At start it shows its normal image. On touch down it plays an optional
 * click sound and swaps to the pressed image. On release it restores the normal image, activates
 * the parental gate and hands the gate a deferred purchase of the full-game item through
 * SoomlaStore. The purchase is a lambda, so it runs only if the gate invokes it. Each image is
 * loaded from Resources by path and wrapped in a new sprite every time.
 */
using UnityEngine;
using System;
using Soomla;
using Soomla.Store;

public class BuyButton : MonoBehaviour {

    public ImageIDs imageID;
    public ImageIDs imagePressedID;
    public SoundAsset clickSound;

    public GameObject parentalGate;

    static Action ad;

	// Use this for initialization
	void Start () {
	    //load image
        string resourcePathW = Toolbox.Instance.GetResourceImagePath(imageID);
        Texture2D t = Resources.Load<Texture2D> (resourcePathW);
        // The pivot is the texture centre and 200 pixels make one world unit, so a 400x400 texture
        // spans 2x2 units.
        Sprite s =  Sprite.Create(t, new Rect(0,0,t.width,t.height), new Vector2(.5f,.5f), 200f);
        GetComponent<SpriteRenderer>().sprite = s;;
	}
	
    // Update is called once per frame
	void Update () 
    {

    }

    void OnMouseDown()
    {
        //play sound
        if(clickSound != null)
            Toolbox.Instance.PlaySound(clickSound,0);

        //load pressed image
        string resourcePathW = Toolbox.Instance.GetResourceImagePath(imagePressedID);
        Texture2D t = Resources.Load<Texture2D> (resourcePathW);
        Sprite s =  Sprite.Create(t, new Rect(0,0,t.width,t.height), new Vector2(.5f,.5f), 200f);
        GetComponent<SpriteRenderer>().sprite = s;;
    }

    void OnMouseUp()
    {
        //return to the original image
        string resourcePathW = Toolbox.Instance.GetResourceImagePath(imageID);
        Texture2D t = Resources.Load<Texture2D> (resourcePathW);
        Sprite s =  Sprite.Create(t, new Rect(0,0,t.width,t.height), new Vector2(.5f,.5f), 200f);
        GetComponent<SpriteRenderer>().sprite = s;;

        //show parental gate
        parentalGate.SetActive(true);

        //passs SoomlaStore.BuyMarketItem method to parental gate
        parentalGate.GetComponent<ParentalGate>().EnqueueParentAction(() =>
        {
            // This is not called here; it is only queued for the parental gate to run.
            SoomlaStore.BuyMarketItem(GameStoreAssets.FULL_GAME_NONCONS.ID, "");
        });
    }
}
