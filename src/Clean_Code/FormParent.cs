/*
 * Moves a bowl that enters the trigger into place during pouring, and flips its own box collider
 * once when baking begins.
 */
using UnityEngine;

public class FormParent : MonoBehaviour {
	public FormShape formShape;
	public GameObject Manager;
	public bool TriggerActivated;
	public BoxCollider2D ColliderActivated;
	
	
	
	private void Start() {
		Manager = GameObject.Find("CakeManager");
		TriggerActivated = true;
		ColliderActivated = gameObject.GetComponent<BoxCollider2D>();
	}
	
	private void OnTriggerEnter2D(Collider2D product) {
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Pouring) {
			product.GetComponent<BowlPour>().TakePosition = true;
		}
	}
	
	private void Update () {
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking && TriggerActivated) {
			// Cleared first so the collider is flipped only on the first baking frame, not back
			// and forth every frame.
			TriggerActivated = false;
			ColliderActivated.enabled = !ColliderActivated.enabled;
		}
	}
}
