/*
 * Turns the candle off the first time the mouse is released over it, with a clip and a sound;
 * CandleOff then ignores later clicks.
 */
using UnityEngine;

public class Scene01_Candle : MonoBehaviour {
	
	public bool CandleOff;
	public GameObject SoundManager;
	
	void Start()
	{
		SoundManager = GameObject.Find("SoundScript");
		CandleOff = false;
	}
	
	void OnMouseUp()
	{
		if (!CandleOff)
		{
			CandleOff = true;
			animation.Play("Scene05_CandleOff");
			SoundManager.GetComponent<AllSounds>().sound_candle_off(0);
		}
	}
	
}
