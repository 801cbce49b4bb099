/*
 * Sets up and runs a trash-sorting minigame. Start hides the hint texts and gives the three cans
 * type codes: 1 paper, 2 plastic, 3 glass. It then spawns four or five items in each of four
 * categories with shuffled sprites and scatters every object tagged "Trash" over thirty distinct
 * places. Items of the three sortable types are counted into TrashNumber, and the sound assets are
 * copied into static fields of Game06_Trash. Update clears hints on each click and fires the
 * reward once TrashNumber reaches zero; after that, a click sets the restart UI's direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game06_Game_Manager : MonoBehaviour
{
	public Game06_Trash prefab;
	public GameObject[] AllTrash;
	/// <summary>
	/// Count of sortable items in play. Start fills it from types 1 to 3 only, and Update ends the
	/// game when it equals zero.
	/// </summary>
	public int TrashNumber;
	/// <summary>
	/// Set by Update once TrashNumber is zero; while it is true, each click sets the restart
	/// direction.
	/// </summary>
	public bool GameEnded;

	/// <summary>
	/// Thirty spawn points. Start copies them in order into a list indexed 0 to 29 so each item can
	/// claim one.
	/// </summary>
	public GameObject Place01;
	public GameObject Place02;
	public GameObject Place03;
	public GameObject Place04;
	public GameObject Place05;
	public GameObject Place06;
	public GameObject Place07;
	public GameObject Place08;
	public GameObject Place09;
	public GameObject Place10;
	public GameObject Place11;
	public GameObject Place12;
	public GameObject Place13;
	public GameObject Place14;
	public GameObject Place15;
	public GameObject Place16;
	public GameObject Place17;
	public GameObject Place18;
	public GameObject Place19;
	public GameObject Place20;
	public GameObject Place21;
	public GameObject Place22;
	public GameObject Place23;
	public GameObject Place24;
	public GameObject Place25;
	public GameObject Place26;
	public GameObject Place27;
	public GameObject Place28;
	public GameObject Place29;
	public GameObject Place30;

	public Sprite Paper01;
	public Sprite Paper02;
	public Sprite Paper03;
	public Sprite Paper04;
	public Sprite Paper05;
	public Sprite Paper06;
	public Sprite Paper07;
	
	public Sprite Plastic01;
	public Sprite Plastic02;
	public Sprite Plastic03;
	public Sprite Plastic04;
	public Sprite Plastic05;
	public Sprite Plastic06;
	public Sprite Plastic07;

	public Sprite Glass01;
	public Sprite Glass02;
	public Sprite Glass03;
	public Sprite Glass04;
	public Sprite Glass05;
	public Sprite Glass06;
	public Sprite Glass07;

	public Sprite Notrash01;
	public Sprite Notrash02;
	public Sprite Notrash03;
	public Sprite Notrash04;
	public Sprite Notrash05;
	public Sprite Notrash06;
	public Sprite Notrash07;

	public GameObject TrashcanGlass;
	public GameObject TrashcanPaper;
	public GameObject TrashcanPlastic;

	public GUIText NotPaper;
	public GUIText NotPlastic;
	public GUIText NotGlass;
	public GUIText NotTrash;
	public GUIText EndGame1;
	public GUIText EndGame2;

	public SoundAsset soundGlass;
	public SoundAsset soundPaper;
	public SoundAsset soundPlastic;
	public SoundAsset soundWrongTrashCan;
	public SoundAsset soundGoBack;
	
	private GameObject Restart;

    private GameObject rewardPrefab;

    /// <summary>
    /// Ensures the reward prefab is instantiated and the finish sound played only on the first
    /// frame TrashNumber is zero, not on every frame after.
    /// </summary>
    private bool finishDone = false;

    void Start ()
	{
		GameEnded = false;
		
		NotPaper = GameObject.Find("GUI_NotPaper").guiText;
		NotPlastic = GameObject.Find("GUI_NotPlastic").guiText;
		NotGlass = GameObject.Find("GUI_NotGlass").guiText;
		NotTrash = GameObject.Find("GUI_NotTrash").guiText;
		EndGame1 = GameObject.Find("GUI_GameEnd1").guiText;
		EndGame2 = GameObject.Find("GUI_GameEnd2").guiText;
		TrashcanPaper = GameObject.Find("TrashcanPaper");
		TrashcanPlastic = GameObject.Find("TrashcanPlastic");
		TrashcanGlass = GameObject.Find("TrashcanGlass");
		// These codes are the same values Start gives Game06_Trash.TrashType: 1 paper, 2 plastic,
		// 3 glass. Type 4 items match no can.
		TrashcanPaper.GetComponent<Game06_Trashcan>().TrashcanType = 1;
		TrashcanPlastic.GetComponent<Game06_Trashcan>().TrashcanType = 2;
		TrashcanGlass.GetComponent<Game06_Trashcan>().TrashcanType = 3;

		// Hint and end texts start hidden; Update hides the hints again on each click.
		NotPaper.enabled = false;
		NotPlastic.enabled = false;
		NotGlass.enabled = false;
		NotTrash.enabled = false;
		EndGame1.enabled = false;
		EndGame2.enabled = false;
		
		List<GameObject> Locations = new List<GameObject>();
		
		Locations.Add(Place01);
		Locations.Add(Place02);
		Locations.Add(Place03);
		Locations.Add(Place04);
		Locations.Add(Place05);
		Locations.Add(Place06);
		Locations.Add(Place07);
		Locations.Add(Place08);
		Locations.Add(Place09);
		Locations.Add(Place10);
		Locations.Add(Place11);
		Locations.Add(Place12);
		Locations.Add(Place13);
		Locations.Add(Place14);
		Locations.Add(Place15);
		Locations.Add(Place16);
		Locations.Add(Place17);
		Locations.Add(Place18);
		Locations.Add(Place19);
		Locations.Add(Place20);
		Locations.Add(Place21);
		Locations.Add(Place22);
		Locations.Add(Place23);
		Locations.Add(Place24);
		Locations.Add(Place25);
		Locations.Add(Place26);
		Locations.Add(Place27);
		Locations.Add(Place28);
		Locations.Add(Place29);
		Locations.Add(Place30);
		
		// Free place indices. Each placed item removes its index, so no two items share a place.
		List<int> Spot = new List<int>();

		for(int i = 0; i < 30; i++)
		{
			Spot.Add(i);
		}
	
		List <Sprite> AllPaper = new List<Sprite>();
		AllPaper.Add(Paper01);
		AllPaper.Add(Paper02);
		AllPaper.Add(Paper03);
		AllPaper.Add(Paper04);
		AllPaper.Add(Paper05);
		AllPaper.Add(Paper06);
		AllPaper.Add(Paper07);
		// Fisher–Yates shuffle: position i swaps with a random position from i to the end (integer
		// Random.Range excludes its max), so every order of the seven sprites is equally likely.
		for (var i = 0; i < AllPaper.Count; i ++) {
			var tmp = AllPaper[i];
			var r = Random.Range(i, AllPaper.Count);
			AllPaper[i] = AllPaper[r];
			AllPaper[r] = tmp;
		}

		// Only positions 0 to 5 of the shuffled list are drawn from, and each drawn index is
		// removed, so no sprite repeats within a category.
		List<int> PaperIndices = new List<int>();
		for(int i = 0; i < 6; i++)
		{
			PaperIndices.Add(i);
		}

		// The bound Random.Range(4, 6) is redrawn at every check and yields 4 or 5. Checks at i 0
		// to 3 always pass, i 4 passes only if that draw is 5, and i 5 always fails, so four or
		// five items are made.
		for(int i = 0; i < Random.Range(4, 6); i++)
		{
			Game06_Trash Temporary;
			// TrashType is set right after spawning because the placement loop below reads it to
			// decide what to count.
			Temporary = (Game06_Trash)Instantiate(prefab);
			Temporary.GetComponent<Game06_Trash>().TrashType = 1;
			int Number = Random.Range(0, PaperIndices.Count);
			int Whatsprite = PaperIndices[Number];
			PaperIndices.RemoveAt(Number);
			// The sprite goes on a child object named "Sprite", not on the root.
			Temporary.transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite = AllPaper[Whatsprite];
		}

		List <Sprite> AllPlastic = new List<Sprite>();
		AllPlastic.Add(Plastic01);
		AllPlastic.Add(Plastic02);
		AllPlastic.Add(Plastic03);
		AllPlastic.Add(Plastic04);
		AllPlastic.Add(Plastic05);
		AllPlastic.Add(Plastic06);
		AllPlastic.Add(Plastic07);
		for (var i = 0; i < AllPlastic.Count; i ++) {
			var tmp = AllPlastic[i];
			var r = Random.Range(i, AllPlastic.Count);
			AllPlastic[i] = AllPlastic[r];
			AllPlastic[r] = tmp;
		}

		List<int> PlasticIndices = new List<int>();
		for(int i = 0; i < 6; i++)
		{
			PlasticIndices.Add(i);
		}
		
		for(int i = 0; i < Random.Range(4, 6); i++)
		{
			Game06_Trash Temporary;
			Temporary = (Game06_Trash)Instantiate(prefab);
			Temporary.GetComponent<Game06_Trash>().TrashType = 2;
			int Number = Random.Range(0, PlasticIndices.Count);
			int Whatsprite = PlasticIndices[Number];
			PlasticIndices.RemoveAt(Number);
			Temporary.transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite = AllPlastic[Whatsprite];
		}
		
		List <Sprite> AllGlass = new List<Sprite>();
		AllGlass.Add(Glass01);
		AllGlass.Add(Glass02);
		AllGlass.Add(Glass03);
		AllGlass.Add(Glass04);
		AllGlass.Add(Glass05);
		AllGlass.Add(Glass06);
		AllGlass.Add(Glass07);
		for (var i = 0; i < AllGlass.Count; i ++) {
			var tmp = AllGlass[i];
			var r = Random.Range(i, AllGlass.Count);
			AllGlass[i] = AllGlass[r];
			AllGlass[r] = tmp;
		}
		
		List<int> GlassIndices = new List<int>();
		for(int i = 0; i < 6; i++)
		{
			GlassIndices.Add(i);
		}

		for(int i = 0; i < Random.Range(4, 6); i++)
		{
			Game06_Trash Temporary;
			Temporary = (Game06_Trash)Instantiate(prefab);
			Temporary.GetComponent<Game06_Trash>().TrashType = 3;
			int Number = Random.Range(0, GlassIndices.Count);
			int Whatsprite = GlassIndices[Number];
			GlassIndices.RemoveAt(Number);
			Temporary.transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite = AllGlass[Whatsprite];
		}

		List <Sprite> AllNotrash = new List<Sprite>();
		AllNotrash.Add(Notrash01);
		AllNotrash.Add(Notrash02);
		AllNotrash.Add(Notrash03);
		AllNotrash.Add(Notrash04);
		AllNotrash.Add(Notrash05);
		AllNotrash.Add(Notrash06);
		AllNotrash.Add(Notrash07);
		for (var i = 0; i < AllNotrash.Count; i ++) {
			var tmp = AllNotrash[i];
			var r = Random.Range(i, AllNotrash.Count);
			AllNotrash[i] = AllNotrash[r];
			AllNotrash[r] = tmp;
		}
		
		List<int> NotrashIndices = new List<int>();
		for(int i = 0; i < 6; i++)
		{
			NotrashIndices.Add(i);
		}
		
		for(int i = 0; i < Random.Range(4, 6); i++)
		{
			Game06_Trash Temporary;
			Temporary = (Game06_Trash)Instantiate(prefab);
			// Type 4 items are spawned and placed like the rest but are not counted in
			// TrashNumber, so they need not be sorted for the game to end.
			Temporary.GetComponent<Game06_Trash>().TrashType = 4;
			int Number = Random.Range(0, NotrashIndices.Count);
			int Whatsprite = NotrashIndices[Number];
			NotrashIndices.RemoveAt(Number);
			Temporary.transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite = AllNotrash[Whatsprite];
		}

		// Finds the spawned items by tag, so the prefab must carry the "Trash" tag; at most 20 are
		// spawned above, within the 30 places.
		AllTrash = GameObject.FindGameObjectsWithTag("Trash");
		foreach(GameObject trash in AllTrash)
		{
			// Example: with Spot holding 0..29, a draw of 7 sends the item to Place08 and removes
			// 7, leaving 29 choices for the next item.
			int SpotIndex = Random.Range(0, Spot.Count);
			int Location = Spot[SpotIndex];
			Spot.RemoveAt(SpotIndex);
			trash.transform.position = Locations[Location].transform.position;
			if(trash.GetComponent<Game06_Trash>().TrashType == 1 || trash.GetComponent<Game06_Trash>().TrashType == 2 || trash.GetComponent<Game06_Trash>().TrashType == 3 )
			{
				TrashNumber++;
			}
		}

		Restart = GameObject.Find("UI_Restart");
		
		// Static fields, so every Game06_Trash instance uses the clips set here.
		Game06_Trash.soundGlass = soundGlass;
		Game06_Trash.soundPaper = soundPaper;
		Game06_Trash.soundPlastic = soundPlastic;
		Game06_Trash.soundWrongTrashCan = soundWrongTrashCan;
		Game06_Trash.soundGoBack = soundGoBack;
	}
	
	void Update ()
	{
		// Any left click dismisses the wrong-can hints before the end and restart checks run.
		if (Input.GetMouseButtonDown(0))
		{
			NotPaper.enabled = false;
			NotPlastic.enabled = false;
			NotGlass.enabled = false;
			NotTrash.enabled = false;
		}
		
		if(TrashNumber == 0)
		{
			GameEnded = true;

            if (!finishDone)
            {
                // Loads the "RewardTest" prefab from Resources at the moment the game ends, not in
                // Start.
                var rewardPrefabRes = Resources.Load("RewardTest");
                rewardPrefab = Instantiate(rewardPrefabRes) as GameObject;

                RewardText_Script.playFinishSound(SoundIDs.minigame6_bravo);
                finishDone = true;
            }
		}
		
		// GameEnded is set above in the same frame, so a click on the frame the count first reads
		// zero also sets the restart direction.
		if(Input.GetMouseButtonDown(0) && GameEnded == true)
		{
			Restart.GetComponent<UI_Restart>().dir = 1;
		}
	}
}
