using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows the collected flowers one at a time, every 1/timeScale seconds. A counter pulses on each
/// flower and plays the end animation on the last one.
/// </summary>
public class Game03_FinishScreen : MonoBehaviour
{
	[Range(0.1f, 5f)]
	public float timeScale;
	public Sprite[] numberSprites;

	public SoundIDs flowersSound;
	bool flowersSoundPlayed;
	public SoundIDs[] finishedSound;
	public float finishedSoundDelay;
	bool finishedSoundPlayed;
	
	float startTime;
	GameObject[] flowers;
	GameObject flowersNumber;
	GameObject flowersX;
	
	LevelBuilder lb;
	int lastPhaseI;
	bool isRunning;
	List<int> flowerIDsList;
	Sprite[] bigSpritesArray;

	// Use this for initialization
	void Start ()
	{
		//gather game objects
		flowers = new GameObject[5];
		flowers[0] = GameObject.Find("flower1 Sprite");
		flowers[1] = GameObject.Find("flower2 Sprite");
		flowers[2] = GameObject.Find("flower3 Sprite");
		flowers[3] = GameObject.Find("flower4 Sprite");
		flowers[4] = GameObject.Find("flower5 Sprite");
		flowersNumber = GameObject.Find ("flowers Number");
		flowersX = GameObject.Find ("flowers X");

		//set variables
		isRunning = false;
		HideSprites ();
		flowersSoundPlayed = false;
		lb = GameObject.Find("03_scene_game").GetComponent<LevelBuilder>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//show finish screen
		if (isRunning) {
			float dt = Time.time - startTime;
			float phase = dt * timeScale;
			// E.g. timeScale 2 and 1.3s elapsed give phase 2.6, so phaseI 2 shows the third
			// flower.
			int phaseI = (int)phase;

			//we have a new flower to show
			if (lastPhaseI != phaseI && phaseI >= 0 && phaseI < flowerIDsList.Count) {
				int flowerIndex = flowerIDsList [phaseI];
				flowers [phaseI].GetComponent<SpriteRenderer> ().sprite = bigSpritesArray [flowerIndex];
				flowers [phaseI].SetActive (true);
				lastPhaseI = phaseI;

				ShowX (phaseI, flowerIDsList.Count - 1);
			}
			// Runs once per start, on the first running frame, and the sound then waits
			// finishedSoundDelay.
			if (!finishedSoundPlayed)
			{
				ReadBravo();
				finishedSoundPlayed = true;
			}
		}
	}

	void ShowX(int phase, int lastPhase)
	{
		//set up variables
		flowersX.SetActive (false);
		flowersNumber.SetActive (false);
		// Clamped into numberSprites: with N sprites, any phase above N-1 shows the last one.
		phase = Mathf.Max (phase, 0);
		phase = Mathf.Min (phase, numberSprites.Length - 1);

		//setup sprite and show
		flowersNumber.GetComponent<SpriteRenderer> ().sprite = numberSprites [phase];
		flowersX.SetActive (true);
		flowersNumber.SetActive (true);
		// The last flower plays the end animation; earlier ones play Game01_Penalty.
		if (phase == lastPhase)
		{
			flowersNumber.GetComponent<Animation>().Play ("Game03_EndAnim");
			flowersX.GetComponent<Animation>().Play ("Game03_EndAnim");
			// The extra sound plays only when all numFlowers flowers were collected.
			if(!flowersSoundPlayed && lb.numFlowers == flowerIDsList.Count)
			{
				Toolbox.Instance.ReadSound(flowersSound, 0f);
				flowersSoundPlayed = true;
			}
		}
		else
		{
			flowersNumber.GetComponent<Animation>().Play ("Game01_Penalty");
			flowersX.GetComponent<Animation>().Play ("Game01_Penalty");
		}
	}

	public void startFinishScreen(List<int> flowerIDs)
	{
		// null leaves a screen that is already running untouched.
		if (flowerIDs == null)
		{
			return;
		}
		else
		{
			// Copied so that later changes to the caller's list do not affect this run.
			flowerIDsList = new List<int>(flowerIDs);
		}
		bigSpritesArray = lb.flowerBigSprites;

		lastPhaseI = -1;
		flowersSoundPlayed = false;
		finishedSoundPlayed = false;
		startTime = Time.time;
		isRunning = true;
	}

	public void hideFinishScreen()
	{
		isRunning = false;
		flowerIDsList = null;
		HideSprites ();
	}

	void HideSprites()
	{
		for (int i = 0; i < 5; ++i)
		{
			flowers [i].SetActive (false);
		}
		flowersNumber.SetActive(false);
		flowersX.SetActive(false);
	}

	IEnumerator ReadBravoRoutine()
	{
		yield return new WaitForSeconds(finishedSoundDelay);
		float randVal = Random.Range(0f, 1f);
		// Picks entry 0 or 1 with even odds, so finishedSound needs at least two entries.
		int idx = (randVal < 0.5f ? 0 : 1);
		Toolbox.Instance.ReadSound(finishedSound[idx], 0f);
	}

	void ReadBravo()
	{
		StartCoroutine(ReadBravoRoutine());
	}
}
