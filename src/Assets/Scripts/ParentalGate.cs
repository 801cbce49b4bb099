using UnityEngine;
using System;

// The parental gate: an adult presses and holds it for holdTime seconds; only then the queued
// action (a purchase) runs and the gate hides. A shorter press does nothing.
public class ParentalGate : MonoBehaviour
{
	public float holdTime = 3f;

	Action parentAction;
	float pressTime = -1f;			// when the press began, -1 when not pressed

	public void EnqueueParentAction (Action action)
	{
		gameObject.SetActive (true);
		parentAction = action;
		pressTime = -1f;
	}

	void OnMouseDown ()
	{
		pressTime = Time.time;
	}

	void OnMouseUp ()
	{
		pressTime = -1f;
	}

	void Update ()
	{
		// Fires once the hold reaches holdTime, even before release. E.g. a press at 10s fires on
		// the first frame at or after 13s.
		if (pressTime < 0f || Time.time - pressTime < holdTime) return;

		// Cleared and hidden before the call, so an action that enqueues again is not wiped out.
		Action action = parentAction;
		parentAction = null;
		pressTime = -1f;
		gameObject.SetActive (false);
		if (action != null)
			action ();
	}
}
