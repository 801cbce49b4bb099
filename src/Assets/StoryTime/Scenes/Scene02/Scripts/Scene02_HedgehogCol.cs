using UnityEngine;

public class Scene02_HedgehogCol : MonoBehaviour {
	
	public GameObject HedgehogMain;
	
	void Awake()
	{
		HedgehogMain = GameObject.Find("HedgehogMain");
	}
	//-------------------------------------------
	// Only pay attention when mouse click hits the exact collider object.
	//-------------------------------------------
	void OnMouseUp()
	{
		if(HedgehogMain.GetComponent<Scene02_Hedgehog>().HedgehogActive == true)
		{
			HedgehogMain.GetComponent<Scene02_Hedgehog>().WasClicked();			
		}
	}
	
}
