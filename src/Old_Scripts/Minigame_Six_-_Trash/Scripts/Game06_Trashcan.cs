/*
 * Marks trash that overlaps this can: while it stays inside, its WhatTrashcan gets this can's type
 * and a drop point 0.825 above the can; on exit, WhatTrashcan resets to 0.
 */
using UnityEngine;

public class Game06_Trashcan : MonoBehaviour
{
	public int TrashcanType;

	void OnTriggerStay2D(Collider2D check)
	{
		check.GetComponent<Game06_Trash>().WhatTrashcan = TrashcanType;
		check.GetComponent<Game06_Trash>().TrashcanPositionA = new Vector3(transform.position.x, transform.position.y + 0.825f, 0);
	}

	void OnTriggerExit2D(Collider2D check)
	{
		check.GetComponent<Game06_Trash>().WhatTrashcan = 0;
	}
}
