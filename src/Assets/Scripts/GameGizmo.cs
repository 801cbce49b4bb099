/*
 * Builds a selection gizmo at start. It creates a master object with three child sprites, a cross,
 * an up arrow and a down arrow. All four objects are tagged GUI, each child is given a
 * SceneUIHandling, and the children start hidden. Setting SelectedObject reparents the master
 * under the chosen object, places the three sprites at corners of that object's sprite bounds and
 * shows them. Setting null detaches the master and hides the sprites.
 */
using UnityEngine;

public class GameGizmo : MonoBehaviour {
    private GameObject selectedObject;
    public Sprite cross;
    public Sprite crossPressed;
    public Sprite upArrow;
    public Sprite upArrowPressed;
    public Sprite downArrow;
    public Sprite downArrowPressed;
    
    private GameObject goMaster;
    private GameObject goCross;
    private GameObject goUpArrow;
    private GameObject goDownArrow;
    
    // Use this for initialization
    void Start () {

        // The gizmo parts exist only after this runs, so SelectedObject must not be set before
        // Start.
        goMaster = new GameObject("gizmo_Master");
        goMaster.tag = "GUI";
        goCross = new GameObject("gizmo_cross");
        goUpArrow = new GameObject("gizmo_upArrow");
        goDownArrow = new GameObject("gizmo_downArrow");
        goCross.tag = "GUI";
        goUpArrow.tag = "GUI";
        goDownArrow.tag = "GUI";

        SpriteRenderer srCross      = goCross.AddComponent<SpriteRenderer>();
        SpriteRenderer srUpArrow    = goUpArrow.AddComponent<SpriteRenderer>();
        SpriteRenderer srDownArrow  = goDownArrow.AddComponent<SpriteRenderer>();


        srCross.sprite      = this.cross;
        srUpArrow.sprite    = this.upArrow;
        srDownArrow.sprite  = this.downArrow;

        goCross.AddComponent<SceneUIHandling>();
        goUpArrow.AddComponent<SceneUIHandling>();
        goDownArrow.AddComponent<SceneUIHandling>();

        //transform.parent
        goCross.transform.parent     = goMaster.transform;
        goUpArrow.transform.parent   = goMaster.transform;
        goDownArrow.transform.parent = goMaster.transform;

        goCross.renderer.enabled = false;
        goUpArrow.renderer.enabled = false;
        goDownArrow.renderer.enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    
    //the game object the gizmo is pointing at
    public GameObject SelectedObject
    {
        get
        {
            return selectedObject;
        }

        set
        {
            //return if value is the same with selectedObject
            if(selectedObject == value) return;

            if(value != null)
            {
                // The selected object must have a SpriteRenderer, because its bounds place the
                // parts.
                SpriteRenderer sr = value.GetComponent<SpriteRenderer>();

                //set master to the parent of value
                goMaster.transform.parent = value.transform;
                // Only the local z is zeroed. x and y keep the values Unity computed when the
                // master was reparented.
                goMaster.transform.localPosition = new Vector3(goMaster.transform.localPosition.x, goMaster.transform.localPosition.y, 0);
                // The cross goes to the top-right of the bounds, the up arrow to the top-left and
                // the down arrow to the bottom-left. Bounds from (-1,-1) to (1,1) give (1,1),
                // (-1,1) and (-1,-1).
                goCross.transform.localPosition      = new Vector3(sr.bounds.max.x, sr.bounds.max.y,0);
                goUpArrow.transform.localPosition    = new Vector3(sr.bounds.min.x, sr.bounds.max.y,0);
                goDownArrow.transform.localPosition  = new Vector3(sr.bounds.min.x, sr.bounds.min.y,0);
                
                //set selected object
                selectedObject = value;
                
                goCross.renderer.enabled = true;
                goUpArrow.renderer.enabled = true;
                goDownArrow.renderer.enabled = true;
            }
            else
            {
                //set master transform parent to null
                goMaster.transform.parent = null;
                selectedObject = null;
                
                goCross.renderer.enabled = false;
                goUpArrow.renderer.enabled = false;
                goDownArrow.renderer.enabled = false;
            }

        }
    }
}
