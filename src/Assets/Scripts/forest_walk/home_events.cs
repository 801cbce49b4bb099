/*
 * Keeps the home area clear: a tree entering its trigger is removed and a flower is moved to
 * another path spot.
 */
using UnityEngine;

public class home_events : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Tree")
		{
			LevelBuilder lb = transform.parent.GetComponentInChildren<LevelBuilder>();
			lb.RemoveTree(other.gameObject);
			return;
		}
		else if (other.tag == "Flower")
		{
			LevelBuilder lb = transform.parent.GetComponentInChildren<LevelBuilder>();
			lb.RespawnFlower(other.gameObject);
			return;
		}
	}
}
