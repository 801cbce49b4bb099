using UnityEngine;
using Holoville.HOTween;

// The pay wall (it holds the BuyButton): waits out of sight until summoned, then slides to
// "PayWallSummonPoint" in front of the scene, where it catches the taps.
public class PayWall : MonoBehaviour
{
	public float animLength = 0.5f;

	public void Summon ()
	{
		GameObject point = GameObject.Find ("PayWallSummonPoint");
		Vector3 target = point != null ? point.transform.position : Camera.main.transform.position + Vector3.forward;
		if (collider2D != null)
			collider2D.enabled = true;
		HOTween.To (transform, animLength, "position", target);
	}
}
