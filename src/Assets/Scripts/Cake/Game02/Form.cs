/*
 * Drives one cake form through the baking stage with a set of flags checked every frame. While the
 * stage is Baking the player can drag the form, and releasing it sets GoBack so Update slides it
 * back to its start. When TakePosition is set, the form moves into the oven and marks the oven as
 * holding the cake. Once the oven reports the cake baked and TakePositionTwo is set, the form
 * moves to the table. There the table version for the chosen shape is shown and animated, then the
 * form slides off and the cupboard is unlocked.
 */
using UnityEngine;

public class Form : MonoBehaviour {

	public GameObject IO;
	public GameObject Manager;
	
	public GameObject Oven;
	public GameObject Forms;
	public GameObject OvenOpen;
	public GameObject Cupboard;
	public GameObject[] AllObjects;
	
	//Tables:	
	public GameObject BoxTable;
	public GameObject CircleTable;
	public GameObject TriangleTable;
	public GameObject StarTable;
	public GameObject HeartTable;
	public GameObject DiamondTable;
	public GameObject ChosenFormTable;

	public GameObject StarFix;
	public GameObject StarFix2;
	
	//Activators:
	public PolygonCollider2D ColliderActivated;
	private AudioSource cakeMoveLeft;
	public Rigidbody2D RigidBodyActivated;

	//Locations:
	public Vector3 AboveBowlLocation;
	public Vector3 TableLocation;
	public Vector3 SpoonLocation;
	public Vector3 SpoonStartLocation;
	public Vector3 EndFormLocation;
	public FormShape formShape;
	
	//Settings:
	public float Speed;

	public bool TriggerActivated;
	public bool GoBack;
	public bool TakePosition;
	public bool TakePositionTwo;
	public bool CakeOnTable;
	public bool Hidden;
	public bool EndForm;

	// Use this for initialization
	void Start () {
		Manager = GameObject.Find("CakeManager");
		ColliderActivated = gameObject.GetComponent<PolygonCollider2D>();
		// Start flips the collider's enabled state and the first Baking frame flips it back, so
		// before baking the collider is the opposite of its scene setting.
		ColliderActivated.enabled = !ColliderActivated.enabled;
		AboveBowlLocation = GameObject.Find("InsideOven").transform.position;
		TableLocation = GameObject.Find("OnTheTable").transform.position;
		EndFormLocation = GameObject.Find("EndFormLoc").transform.position;
		IO = GameObject.Find("InstructionPanel");
		Manager = GameObject.Find("CakeManager");
		Oven = GameObject.Find("Oven");
		Forms = GameObject.Find("Forms");
		OvenOpen = GameObject.Find("OvenOpened");
		Cupboard = GameObject.Find("CupboardClosed");
		BoxTable = GameObject.Find("BoxTable");
		CircleTable = GameObject.Find ("CircleTable");
		TriangleTable = GameObject.Find ("TriangleTable");
		StarTable = GameObject.Find ("StarTable");
		HeartTable = GameObject.Find ("HeartTable");
		DiamondTable = GameObject.Find ("DiamondTable");

		// 7.5 units per second; at 60 frames per second each MoveTowards step is 0.125 units.
		Speed = 7.5f;

		TriggerActivated = false;
		GoBack = false;
		TakePosition = false;
		TakePositionTwo = false;
		CakeOnTable = false;
		EndForm = false;
		StarFix = GameObject.Find("BakedStarDownTable");
		StarFix2 = GameObject.Find("BakedStarTopTable");
	}
	
	void OnMouseDrag()
	{
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking)
		{
			// Dragging works only while the cake is out of the oven or already baked, and never
			// once it is on the table.
			if (!Oven.GetComponent<Oven>().CakeIsInside || Oven.GetComponent<Oven>().CakeBaked) 
			{
				if(!CakeOnTable) 
				{
					IO.GetComponent<InstructionPanel>().Dismiss();
					SpoonLocation = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					// The fixed z of -1.75 replaces the camera depth that ScreenToWorldPoint
					// returns.
					SpoonLocation.z = -1.75f;
					transform.position = SpoonLocation;
					// The body is dynamic while dragged; each automatic move in Update sets it
					// back to kinematic.
					rigidbody2D.isKinematic = false;
				}
			}
		}
	}
	
	void OnMouseUp()
	{
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking) 
		{
			if(!GoBack)
			{
				if(!CakeOnTable) 
				{
					GoBack = true;
					// Tells the opened oven that a return is under way. The flag is cleared only
					// when the form gets back after the cake is baked.
					OvenOpen.GetComponent<OvenOpened>().NoGoBack = true;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The six table versions are hidden once, on the first Update; Hidden stops this from
		// repeating.
		if(!Hidden) 
		{
			Hidden = true;
			BoxTable.SetActive(false);
			CircleTable.SetActive(false);
			TriangleTable.SetActive(false);
			StarTable.SetActive(false);
			HeartTable.SetActive(false);
			DiamondTable.SetActive(false);
		}

		// During stirring, any form whose shape differs from the chosen one destroys itself, so
		// only forms of the chosen shape remain.
		if(formShape != Manager.GetComponent<CakeManager>().Form && Manager.GetComponent<CakeManager>().Stage == CakeStage.Stiring) 
		{
			Destroy(this.gameObject);
		}

		
		if(Manager.GetComponent<CakeManager>().Stage == CakeStage.Baking) {
			
			if(!TriggerActivated) {	
				// The start position is recorded on the first Baking frame, so GoBack returns to
				// wherever the form stood when baking began.
				SpoonStartLocation = transform.position;
				TriggerActivated = true;
				ColliderActivated.enabled = !ColliderActivated.enabled;
			}
		}
		
		if(GoBack && !Oven.GetComponent<Oven>().CakeBaked) 
		{
			rigidbody2D.isKinematic = true;
			float step = Speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, SpoonStartLocation, step);
		}
		// MoveTowards returns the exact target once it is within one step, so this arrival test
		// passes as soon as the move finishes.
		if(GoBack && transform.position == SpoonStartLocation && !Oven.GetComponent<Oven>().CakeBaked) 
			{
				GoBack = false;
			}
		
		if(GoBack && Oven.GetComponent<Oven>().CakeBaked) {
			rigidbody2D.isKinematic = true;
			float step = Speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, SpoonStartLocation, step);
		}
		// After baking, the return also clears the oven's NoGoBack flag; a return before baking
		// leaves it set.
		if(GoBack && transform.position == SpoonStartLocation && Oven.GetComponent<Oven>().CakeBaked) 
		{
			GoBack = false;
			OvenOpen.GetComponent<OvenOpened>().NoGoBack = false;
		}
		
		
		if(TakePosition && !Oven.GetComponent<Oven>().CakeBaked) 
		{
			GoBack = false;
			rigidbody2D.isKinematic = true;
			float step = Speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, AboveBowlLocation, step);
		}
		// On arriving inside the oven, the oven is marked as holding the cake. The start position
		// moves there, so a later GoBack returns into the oven rather than to the original spot.
		if(TakePosition && transform.position == AboveBowlLocation && !Oven.GetComponent<Oven>().CakeIsInside && !Oven.GetComponent<Oven>().CakeBaked) 
		{
			Oven.GetComponent<Oven>().CakeIsInside = true;
			SpoonStartLocation = transform.position;
			Debug.Log("Zamnij piekarnik");
		}
		
		
		if(TakePositionTwo && Oven.GetComponent<Oven>().CakeBaked && !CakeOnTable) 
		{
			GoBack = false;
			rigidbody2D.isKinematic = true;
			float step = Speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, TableLocation, step);
		}
		
		// On reaching the table, objects tagged CakeHideThis are hidden, and the table version for
		// the chosen shape is shown and starts its CakeCakeUp animation.
		if (TakePositionTwo && transform.position == TableLocation && !CakeOnTable && Oven.GetComponent<Oven>().CakeBaked) 
		{
			CakeOnTable = true;
			AllObjects = GameObject.FindGameObjectsWithTag("CakeHideThis");
			foreach(GameObject objectToHide in AllObjects) {
				objectToHide.gameObject.SetActive(false);
			}
			switch (Manager.GetComponent<CakeManager>().Form) 
			{
			case FormShape.Box:
				BoxTable.SetActive (true);
				ChosenFormTable = BoxTable;
				break;
			case FormShape.Circle:
				CircleTable.SetActive (true);
				ChosenFormTable = CircleTable;
				break;
			case FormShape.Triangle:
				TriangleTable.SetActive (true);
				ChosenFormTable = TriangleTable;
				break;
			case FormShape.Star:
				StarTable.SetActive (true);
				ChosenFormTable = StarTable;
				break;
			case FormShape.Heart:
				HeartTable.SetActive (true);
				ChosenFormTable = HeartTable;
				break;
			case FormShape.Diamond:
				DiamondTable.SetActive (true);
				ChosenFormTable = DiamondTable;
				break;
			}
				ChosenFormTable.animation.Play("CakeCakeUp");
				EndForm = true;
		}
		
		// The form waits until the animation has run for more than one second, then slides to the
		// end location at half speed, 3.75 units per second. The sound is started only while
		// cakeMoveLeft is still null.
		if(EndForm && ChosenFormTable.animation["CakeCakeUp"].time > 1f && transform.position != EndFormLocation) {
			rigidbody2D.isKinematic = true;
			float step = Speed * Time.deltaTime / 2.0f;
			transform.position = Vector3.MoveTowards(transform.position, EndFormLocation, step);
			if(cakeMoveLeft == null)
				cakeMoveLeft = Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_fast, 0f);
		}
		
		// Arrival ends the sequence: the cupboard may now be opened and both star helper objects
		// are hidden.
		if(EndForm && transform.position == EndFormLocation) {
			EndForm = false;
			Cupboard.GetComponent<Cupboard>().CanOpenCupboard = true;
			StarFix.SetActive(false);
			StarFix2.SetActive(false);
		}
    }
    
}
