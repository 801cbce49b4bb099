/*
 * An empty component that holds no state and handles no events.
 */
using UnityEngine;

public class TouchToMouse : MonoBehaviour
{
	public TouchToMouse()
	{
	}
}
