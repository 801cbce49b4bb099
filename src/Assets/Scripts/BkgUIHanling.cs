using UnityEngine;

public class BkgUIHanling : MonoBehaviour {
    
    private GameObject goGizmo;
    private GameGizmo2 gg;

    
    // Use this for initialization
    void Start () 
    {
        goGizmo     =   GameObject.Find("Gizmo");
        gg          =   goGizmo.GetComponent<GameGizmo2>();
    }
    
    // Update is called once per frame
    void Update () 
    {
    }
    
    /// <summary>
    /// Tapping the background clears the gizmo's selection; needs an object named Gizmo at start.
    /// </summary>
    void OnMouseDown()
    {
        gg.SelectedObject = null;
    }
}
