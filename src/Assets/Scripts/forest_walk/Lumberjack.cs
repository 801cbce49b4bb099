using UnityEngine;

/// <summary>
/// Clears the chosen way of the forest walk: LevelBuilder.RunLumberjack shapes this trigger's
/// PolygonCollider2D to a corridor along the path, and every tree it touches is removed.
/// </summary>
public class Lumberjack : MonoBehaviour
{
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "Tree")
		{
			// The tree's parent must hold the LevelBuilder; RemoveTree takes the tree's
			// GameObject.
			other.transform.parent.GetComponent<LevelBuilder>().RemoveTree(other.gameObject);
		}
	}
}
