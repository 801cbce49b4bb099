/*
 * Highlights the selected scene item and keeps it drawn in list order. Setting SelectedObject
 * moves this sprite to the item's x and y. It clears the selected flag on the previous item's
 * SceneUIHandling and sets it on the new one. It then moves the item to the end of
 * GUITouchScroll's spawnedItems and reassigns every item's z in list order, starting at -0.1 and
 * adding zDepthStep each step. Setting null hides the sprite and deselects the previous item.
 * Start must run first, since it finds GUITouchScroll and hides the sprite.
 */
using UnityEngine;

public class GameGizmo2 : MonoBehaviour {
    private GameObject selectedObject;

    private Vector3 size;

    private GUITouchScroll guiTouchScroll;

    //the game object the gizmo is pointing at
    public GameObject SelectedObject
    {
        get 
        {
            return selectedObject;
        }

        set
        {
            //return null
            if(value == null) 
            {
                GetComponent<SpriteRenderer>().renderer.enabled = false;
                if(selectedObject != null)
                {
                    // Every selectable object must carry SceneUIHandling, since its selected flag
                    // is cleared and set here.
                    selectedObject.GetComponent<SceneUIHandling>().selected = false;
                }
                
                selectedObject = null;
                return;
            }

            //move to the object's position
            Vector3 temp = value.transform.position;
            // The gizmo keeps its own z, so only x and y follow the item.
            temp.z = this.transform.position.z;
            this.transform.position = temp;

            //remember selectedObject
            if(selectedObject != null)
            {
                selectedObject.GetComponent<SceneUIHandling>().selected = false;
            }

            selectedObject = value;
            selectedObject.GetComponent<SceneUIHandling>().selected = true;

            //show
            GetComponent<SpriteRenderer>().renderer.enabled = true;

            //if value is not null
            if(value != null)
            {
                SceneUIHandling suiHandle = value.GetComponent<SceneUIHandling>();

                //remove suiHandle
                guiTouchScroll.spawnedItems.Remove(suiHandle);

                //add suiHandle to the end of the list
                guiTouchScroll.spawnedItems.Add(suiHandle);

                //set depth
                Vector3 depth = new Vector3(this.transform.position.x,this.transform.position.y, -0.1f);
                depth.z = -0.1f;

                // Items get z in list order, with the selected item last. With three items and a
                // step of -0.01, they get z values of -0.1, -0.11 and -0.12.
                foreach(SceneUIHandling suhItem in guiTouchScroll.spawnedItems)
                {
                    Vector3 pos = new Vector3(suhItem.transform.position.x,suhItem.transform.position.y,depth.z);
                    pos.z = depth.z;
                    depth.z += guiTouchScroll.zDepthStep;
                    suhItem.transform.position = pos;
                }
            }
            
        }

    }
    
    // Use this for initialization
    void Start () 
    {
        size = GetComponent<SpriteRenderer>().bounds.size;
        GetComponent<SpriteRenderer>().renderer.enabled = false;

        guiTouchScroll = GameObject.Find("GUITouchScroll").GetComponent<GUITouchScroll>();

    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
