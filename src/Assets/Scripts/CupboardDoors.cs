/*
 * Hides this door's renderer when tapped, but only while the scene's Cupboard reports that it can
 * be opened.
 */
using UnityEngine;

public class CupboardDoors : MonoBehaviour {
	
	void Start () 
    {
        Cupboard = GameObject.Find("Cupboard").GetComponent<Cupboard>();
	}
	
	void Update () 
    {
	}
	
	void OnMouseDown()
    {
        if (!Cupboard.CanOpenCupboard)
            return;
        
        GetComponent<Renderer>().enabled = false;
	}

    private Cupboard Cupboard;
}
