using UnityEngine;

// The title's games buttons ("GamesButtons"): the number sprites the free-play counters show.
public class GameButtons : MonoBehaviour
{
	/// <summary>
	/// Filled in the inspector; nothing in this class changes them.
	/// </summary>
	public Sprite[] counterNumbers;
}
