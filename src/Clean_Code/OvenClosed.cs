/*
 * Clicking the closed door during baking marks the oven opened and sets CanCheck, so Oven.Update
 * swaps the door. Before the cake is inside, the click also flips the oven's trigger collider.
 */
using UnityEngine;

public class OvenClosed : MonoBehaviour {
	public GameObject Manager;
	public GameObject Oven;
	public GameObject Closed;
	public Vector3 TempXYZ;

	// Use this for initialization
	void Start () {
		Manager = GameObject.Find("CakeManager");
		Oven = GameObject.Find("Oven");
		Closed = GameObject.Find("OvenClosed");
	}
	
	void OnMouseDown() {
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking && !Oven.GetComponent<Oven>().OvenOpened && !Oven.GetComponent<Oven>().CakeIsInside) {
			Oven.GetComponent<Oven>().OvenOpened = true;
			Oven.GetComponent<Oven>().CanCheck = true;
			Oven.GetComponent<Oven>().ColliderActivated.enabled = !Oven.GetComponent<Oven>().ColliderActivated.enabled;
		}
		
		// After baking, the door can still open, but the collider is left unchanged. The first
		// block cannot also fire here, because it already set OvenOpened.
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking && !Oven.GetComponent<Oven>().OvenOpened && Oven.GetComponent<Oven>().CakeBaked) {
			Oven.GetComponent<Oven>().OvenOpened = true;
			Oven.GetComponent<Oven>().CanCheck = true;
		}
	}
	
	public void GreaterZ() {
		TempXYZ = transform.position;
		TempXYZ.z = -0.9F;
		transform.position = TempXYZ;
	}
}
