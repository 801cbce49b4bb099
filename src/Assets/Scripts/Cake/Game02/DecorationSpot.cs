/*
 * Lets the player drag a decoration around on the cake, except during the Eating stage.
 */
using UnityEngine;

public class DecorationSpot : MonoBehaviour {

	private CakeHandler cakeHandler;

	public bool inedible;

	void Awake() 
	{

	}

	void Start()
	{
		var go = GameObject.Find("FormsTable");
		cakeHandler = go.GetComponentInChildren<CakeHandler>();
	}

	void Update ()
    {
	}

	void OnMouseDrag()
	{
		if(GameObject.Find("CakeManager").GetComponent<CakeManager>().Stage == CakeStage.Eating)
		{
			return;
		}

		// The mouse is taken into world space keeping the spot's own z, so only x and y change.
		// The move happens only if that point lies inside the cake's 2D collider, which keeps the
		// spot on the cake.
		var mpv = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mpv.z = transform.position.z;

		if(cakeHandler.collider2D.OverlapPoint(new Vector2(mpv.x, mpv.y))) 
		{
			transform.position = mpv;
		}
	}
}
