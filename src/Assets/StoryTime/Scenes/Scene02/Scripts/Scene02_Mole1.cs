using UnityEngine;

public class Scene02_Mole1 : MonoBehaviour {
	
	public GameObject MoleMain;
	
	
	void Awake()
	{
		MoleMain = GameObject.Find("MoleMain");
	}
	//-------------------------------------------
	// Only pay attention when mouse click hits the exact collider object.
	//-------------------------------------------
	void OnMouseUp()
	{
		if(MoleMain.GetComponent<Scene02_Mole>().Mole1Active == true)
		{
			MoleMain.GetComponent<Scene02_Mole>().Mole1Clicked();		
		}
	}
	
}
