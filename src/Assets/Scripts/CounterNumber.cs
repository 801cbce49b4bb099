/*
 * Shows a virtual good's balance as a number sprite and locks the owning title button when the
 * balance reaches zero. Nothing happens until LocalStoreInfo reports it is initialized. Setup then
 * looks up the good's item ID, reads its balance and picks the sprite at that index from the
 * counterNumbers array of GamesButtons. If the full game is owned, setup instead destroys this
 * component and its parent. After setup, Update polls the balance every frame and refreshes the
 * sprite and lock state whenever it changes.
 */
using UnityEngine;
using Soomla.Store;

public class CounterNumber : MonoBehaviour {

    public GoodIDs goodID;

    private int balance;

    private bool initialized = false;

	// Use this for initialization
	void Start () {
        if(LocalStoreInfo.initialized)
            Initialize();
	}

    void Initialize()
    {
        if (LocalStoreInfo.full_game)
        {
            //parent object, which hosts this
            GameObject parent = transform.parent.gameObject;
            Destroy(this);
            Destroy(parent);
        }
        else
        {
            //take the ID
            string itemID = LocalStoreInfo.VirtualGoodIDs[goodID];
            
            //take sprite from scene
            GameButtons gb = GameObject.Find("GamesButtons").GetComponent<GameButtons>();
            balance = LocalStoreInfo.GoodsBalances[itemID];
            // The balance is used directly as an index. A balance of 3 picks counterNumbers[3], so
            // the array needs an entry for every balance that can occur.
            Sprite s = gb.counterNumbers[balance];
            
            //set sprite
            GetComponent<SpriteRenderer>().sprite = s;
            
            //set locked title
            if(balance == 0){
                // The title button sits two levels up. This object's parent hosts the counter, and
                // that parent's parent holds Title_Contents_Button.
                Title_Contents_Button tcb =  transform.parent.parent.GetComponent<Title_Contents_Button>();
                tcb.freeAccess = false;
                tcb.locked = true;
                tcb.UpdateButton();
            }
        }
    }

    void Update () 
    {
        if(!LocalStoreInfo.initialized) return;

        //initialize
        if(!initialized)
        {
            Initialize(); 
            initialized = true;
        }

        if (LocalStoreInfo.full_game)
        {
            //parent object, which hosts this
            GameObject parent = transform.parent.gameObject;
            Destroy(this);
            Destroy(parent);
        }


        //take the ID
        string itemID = LocalStoreInfo.VirtualGoodIDs[goodID];

        // Comparing against the cached balance limits the sprite lookup and the button update to
        // frames where the balance actually changed.
        if(LocalStoreInfo.GoodsBalances[itemID] != balance)
        {
            balance = LocalStoreInfo.GoodsBalances[itemID];
                
            //set locked title
            if(balance == 0){
                Title_Contents_Button tcb =  transform.parent.parent.GetComponent<Title_Contents_Button>();
                tcb.freeAccess = false;
                tcb.locked = true;
                tcb.UpdateButton();
            }

            //take sprite from scene
            GameButtons gb = GameObject.Find("GamesButtons").GetComponent<GameButtons>();
            Sprite s = gb.counterNumbers[balance];
            
            //set sprite
            GetComponent<SpriteRenderer>().sprite = s;
        }
	}
}
