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
		// Needs an object named PayWallSummonPoint; tweens only the position, over animLength
		// seconds.
		HOTween.To (transform, animLength, "position", point.transform.position);
	}
}
