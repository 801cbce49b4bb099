using UnityEngine;

public class CupboardDoors : MonoBehaviour {
	
	void Start () 
    {
        GameObject cupboard = GameObject.Find("Cupboard");
        Cupboard = cupboard.GetComponent<Cupboard>();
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
