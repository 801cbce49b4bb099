/*
 * Acts as the shoe's target and as a clickable object. A click passes its name to Scene01. Any 2D
 * collider entering its trigger while ShoeDropped is set tells the shoe to take position. It also
 * clears CanMoveShoe, FlyingShoe and ShoeLand, so the next drop plays its sounds again.
 */
using UnityEngine;

public class Scene01_ShoePlace : MonoBehaviour {

	public GameObject ShoeDrop;
	public GameObject SoundManager;
	public GameObject Manager;
	
	
	
	void Start()
	{
		ShoeDrop = GameObject.Find("ShoeDrop");
		SoundManager = GameObject.Find("SoundScript");
		Manager = GameObject.Find("SceneManager");
	}
	
	void OnMouseUp()
	{
		Manager.GetComponent<Scene01>().SomethingWasClicked(this.gameObject.name);
	}
	
	
	void OnTriggerEnter2D(Collider2D product)
	{
		if (Manager.GetComponent<Scene01>().ShoeDropped)
		{
			ShoeDrop.GetComponent<Scene01_Shoe>().TakePosition = true;
			Manager.GetComponent<Scene01>().CanMoveShoe = false;
			Manager.GetComponent<Scene01>().FlyingShoe = false;
			Manager.GetComponent<Scene01>().ShoeLand = false;
		}
	}

}
