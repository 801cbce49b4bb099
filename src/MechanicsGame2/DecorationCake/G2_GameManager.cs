/*
 * Runs a find-the-object minigame. Start shuffles twenty sprites, spawns five prefab copies with
 * distinct sprites, and moves every object tagged "Grandma" to its own place out of sixteen. Each
 * frame, Update ends the game once no tagged object remains; otherwise it steps a hint cycle:
 * objectFound, called by a found object, hides the hint, RandomObject then picks a new target
 * sprite, and the show animation is awaited. Ten wrong clicks within ten seconds start a
 * five-second block, shared through static fields of Game01_PenaltyText and Game01_Object. After
 * the reward appears, a click hides it and triggers the restart object.
 */
using UnityEngine;

using System.Collections.Generic;
public class Game01_GameManager : MonoBehaviour {

	public GameObject HintObject;
	public GameObject HintObject0;
	public GameObject HintObject1;
	public GameObject HintObject2;
	public GameObject HintObject3;
	public GameObject HintObject4;
	public GameObject HintObject5;

    public Game01_Object prefab;
	public GameObject[] AllObjects;
	public GameObject[] AllObjects2;

	public Sprite ChosenSprite;
	public int NewCount;
	public bool EndGame;

    public GameObject Place01, Place02, Place03, Place04, Place05, Place06, Place07;
    public GameObject Place08, Place09, Place10, Place11, Place12, Place13, Place14;
    public GameObject Place15, Place16;

    public Sprite Object01, Object02, Object03, Object04, Object05, Object06, Object07, Object08, Object09, Object10;
    public Sprite Object11, Object12, Object13, Object14, Object15, Object16, Object17, Object18, Object19, Object20;

    public Game01_Hint gameHint;

    public SoundAsset foundSound1 = null;
    public SoundAsset foundSound2 = null;
    public SoundAsset circleSound = null;

    public SoundAsset penaltySound = null;
    public SoundAsset penaltyClockSound = null;
    public SoundAsset badClickSound = null;

    private Game01_State currentState;
    GameObject rewardPrefab = null;
    bool finishDone = false;

    private bool gameStarted = false;

    void Start ()
	{
		//na rozpoczêciu
		HintObject0.SetActive(false);
		HintObject1.SetActive(false);
		HintObject2.SetActive(false);
		HintObject3.SetActive(false);
		HintObject4.SetActive(false);
		HintObject5.SetActive(false);
        gameHint.restartHint();
        if (rewardPrefab != null)
        {
            Destroy(rewardPrefab);
            rewardPrefab = null;
        }

        // No target sprite is picked here; ChosenSprite changes only when RandomObject runs.
        currentState = Game01_State.STATE_PLAY;
		EndGame = false;


        // wybór miejsc:
        List<GameObject> places = new List<GameObject>();
        places.Add(Place01);
        places.Add(Place02);
        places.Add(Place03);
        places.Add(Place04);
        places.Add(Place05);
        places.Add(Place06);
        places.Add(Place07);
        places.Add(Place08);
        places.Add(Place09);
        places.Add(Place10);
        places.Add(Place11);
        places.Add(Place12);
        places.Add(Place13);
        places.Add(Place14);
        places.Add(Place15);
        places.Add(Place16);

        List<int> placesList = new List<int>();

        // Indices into places; an index is removed once used, so no two objects share a place.
        for (int i = 0; i < 16; i++)
            placesList.Add(i);


        // wybor obrazkow:
        List<Sprite> spritesList = new List<Sprite>();

        spritesList.Add(Object01);
        spritesList.Add(Object02);
        spritesList.Add(Object03);
        spritesList.Add(Object04);
        spritesList.Add(Object05);
        spritesList.Add(Object06);
        spritesList.Add(Object07);
        spritesList.Add(Object08);
        spritesList.Add(Object09);
        spritesList.Add(Object10);
        spritesList.Add(Object11);
        spritesList.Add(Object12);
        spritesList.Add(Object13);
        spritesList.Add(Object14);
        spritesList.Add(Object15);
        spritesList.Add(Object16);
        spritesList.Add(Object17);
        spritesList.Add(Object18);
        spritesList.Add(Object19);
        spritesList.Add(Object20);

        // wymieszac liste, żeby na początku kolejność sprajtów w liście była 'przestawiona':
        for (int j = 0; j < spritesList.Count; j++)
        {
            Sprite temp = spritesList[j];
            // Random.Range with ints excludes the maximum, so j can swap with itself or any later
            // slot. For example, j = 0 picks from 0 to 19. This is a Fisher-Yates shuffle.
            int randomIndex = Random.Range(j, spritesList.Count);
            spritesList[j] = spritesList[randomIndex];
            spritesList[randomIndex] = temp;
        }


        // wybor obrazkow - 5 sztuk:
        List<int> imagesNumList = new List<int>();

        for (int i = 0; i < 20; i++)
            imagesNumList.Add(i);


        for (int i = 0; i < 5; i++)
        {
            Game01_Object obj = (Game01_Object)Instantiate(prefab);

            // An index is drawn and then removed, so the five copies always get five different
            // sprites. For example, drawing slot 3 from [0..19] uses sprite 3 and leaves 19
            // indices.
            int chosen = Random.Range(0, imagesNumList.Count);
            int imagesIndex = imagesNumList[chosen];
            imagesNumList.RemoveAt(chosen);

            // The sprite sits on the direct child named "Sprite". RandomObject and Game01_Object
            // read that same child, so the three must agree.
            obj.transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite = spritesList[imagesIndex];            
        }


        // ustawienie na planszy
        AllObjects = GameObject.FindGameObjectsWithTag("Grandma");
		foreach (GameObject obj in AllObjects)
		{
            // This needs at most sixteen tagged objects. With the list empty, Random.Range(0, 0)
            // returns 0 and indexing the empty list throws.
            int chosenPositionIndex = Random.Range(0, placesList.Count);
            int positionIndex = placesList[chosenPositionIndex];
            placesList.RemoveAt(chosenPositionIndex);
            
            obj.transform.position = places[positionIndex].transform.position;
            obj.transform.rotation = places[positionIndex].transform.rotation;
        }

        // zlicznie ilosci obiektow
        NewCount = AllObjects.Length;

        // execution order sie wysypuje
        Game01_Object.foundSound1 = foundSound1;
        Game01_Object.foundSound2 = foundSound2;
        Game01_Hint.circleSound = circleSound;
        Game01_PenaltyText.penaltySound = penaltySound;
        Game01_PenaltyText.penaltyClockSound = penaltyClockSound;
    }


    // wyswietlenie nagrody na koniec gry.
    private void gameEnded()
    {
        // Update calls this every frame once EndGame is set, so the flag limits the reward and the
        // bravo sound to one time.
        if (!finishDone)
        {
            // Loaded by name from a Resources folder; the instance is kept so a later click can
            // destroy it.
            Object rewardPrefabRes = Resources.Load("RewardTest");
            rewardPrefab = Instantiate(rewardPrefabRes) as GameObject;
            RewardText_Script.playFinishSound(SoundIDs.minigame1_bravo);    // 'bravo'


            finishDone = true;
        }
    }


    void Update () 
	{
        // animacja hinta zaczyna się po zniknięciu napisu z instrukcjami.
        if (!gameStarted && !InstructionPanel.isBlocked())
        {
            gameStarted = true;
            HintObject.animation.Play();
        }


        // odblokowanie:
        if (Game01_PenaltyText.blockTime <= 0)
        {
            unblockClicks();
        }


        // sprawdzenie ilosci wykrytych obiektow, zakonczenie gry:
		AllObjects2 = GameObject.FindGameObjectsWithTag("Grandma");
		// EndGame is set only here and cleared only in Start, so once every tagged object is gone
		// the hint cycle below stops for good.
		if(AllObjects2.Length == 0)
		{
			EndGame = true;
		}
		else if(AllObjects2.Length != NewCount)
		{
			// Lowers the count by one per frame while it differs from the live count. For example,
			// five objects with one destroyed gives a live count of 4, and NewCount drops from 5
			// to 4.
			NewCount--;
		}
		if (EndGame == true)
		{
            gameEnded();
        }
        else
        {
            // obsluga stanow:
            switch (currentState)
            {
                case Game01_State.STATE_PLAY: break;

                case Game01_State.STATE_HIDING:
                    // Waits for the hide animation to end before picking a target, so the sprite
                    // is never swapped mid-hide. Leaving HIDING right away means RandomObject runs
                    // once per found object.
                    if (!gameHint.isAnimating())
                    {
                        RandomObject();
                        currentState = Game01_State.STATE_SHOWING;
                    }
                    break;

                case Game01_State.STATE_SHOWING:
                    // Play resumes only after the show animation finishes.
                    if (!gameHint.isAnimating())
                    {
                        currentState = Game01_State.STATE_PLAY;
                    }
                    break;
            }
        }

        // koniec gry, mozna ja zrestartowac jednym kliknieciem:
        if ( (finishDone) && (Input.GetMouseButtonDown(0)) )
        {
            if (rewardPrefab != null)
            {
                Destroy(rewardPrefab);
                rewardPrefab = null;
            }

            GameObject restartButton = GameObject.Find("UI_Restart");
            restartButton.GetComponent<UI_Restart>().dir = 1;
        }


    }


	public void RandomObject()
	{
		// Picks uniformly among the objects still tagged, so a found object, once destroyed, can't
		// be chosen again. At least one must remain, or indexing remainingObjects[0] throws.
		AllObjects2 = GameObject.FindGameObjectsWithTag("Grandma");
		List <GameObject> remainingObjects = new List <GameObject>();
		foreach(GameObject obj in AllObjects2)
		{
			remainingObjects.Add(obj);
		}
		int r = Random.Range(0, remainingObjects.Count);
        ChosenSprite = remainingObjects[r].transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite;
		// Mirrors the chosen sprite on the manager's own child "TestSprite".
		transform.FindChild("TestSprite").GetComponent<SpriteRenderer>().sprite = ChosenSprite;

        // wyswietlenie hinta rozpocznie tez odtwarzanie dzwieku w hincie:
        gameHint.setHintSprite(ChosenSprite);

        // wywolanie 'czytanego' hinta:
        SoundIDs soundId = getSoundIdByName(ChosenSprite.name);
        Singleton<Toolbox>.Instance.ReadSound(soundId, 0);
	}


    /// <summary>
    /// Checks the names object01 to object20 in order, and the first substring match wins. For
    /// example, "object07_a" gives baloon. A name matching none of them falls back to the same
    /// sound as object09.
    /// </summary>
    public static SoundIDs getSoundIdByName(string name)
    {
        if (name.Contains("object01")) return SoundIDs.minigame1_flower;
        if (name.Contains("object02")) return SoundIDs.minigame1_flour;
        if (name.Contains("object03")) return SoundIDs.minigame1_oil;
        if (name.Contains("object04")) return SoundIDs.minigame1_cookie;
        if (name.Contains("object05")) return SoundIDs.minigame1_hat;
        if (name.Contains("object06")) return SoundIDs.minigame1_cup;
        if (name.Contains("object07")) return SoundIDs.minigame1_baloon;
        if (name.Contains("object08")) return SoundIDs.minigame1_cheese;
        if (name.Contains("object09")) return SoundIDs.minigame1_apple;
        if (name.Contains("object10")) return SoundIDs.minigame1_book;
        if (name.Contains("object11")) return SoundIDs.minigame1_carrot;
        if (name.Contains("object12")) return SoundIDs.minigame1_bow;
        if (name.Contains("object13")) return SoundIDs.minigame1_slippers;
        if (name.Contains("object14")) return SoundIDs.minigame1_glasses;
        if (name.Contains("object15")) return SoundIDs.minigame1_candle;
        if (name.Contains("object16")) return SoundIDs.minigame1_basket;
        if (name.Contains("object17")) return SoundIDs.minigame1_gift;
        if (name.Contains("object18")) return SoundIDs.minigame1_ring;
        if (name.Contains("object19")) return SoundIDs.minigame1_star;
        if (name.Contains("object20")) return SoundIDs.minigame1_wires;

        return SoundIDs.minigame1_apple;
    }
    

    /// <summary>
    /// Called by Game01_Object when a found object reaches the hint. Setting HIDING makes Update
    /// pick the next target once the hide animation ends.
    /// </summary>
    public void objectFound()
    {
        // schowa hinta i wymusi kolejne losowanie
        gameHint.hideHintSprite();
        gameHint.objectFound();
        currentState = Game01_State.STATE_HIDING;
    }


    /// <summary>
    /// The states cycle PLAY, HIDING, SHOWING and back to PLAY; only objectFound enters HIDING.
    /// </summary>
    private enum Game01_State
    {
        STATE_PLAY = 0,             // player searches for objects
        STATE_HIDING = 1,           // hiding current hint sprite
        STATE_SHOWING               // showing new hint sprite
    }

    // Block player from tapping the screen. If clicked 10 times within 10 seconds
    //  we block clicking for 5 seconds.

    private List<float> timesList = new List<float>();

    // call from object (because of our event system)
    public void customMouseDown()
    {
        // Routes a wrong click reported by an object into the same counter used for clicks on the
        // manager's own collider.
        OnMouseDown();
    }

    void OnMouseDown()
    {
        // Clicks during a penalty are ignored, so they neither play the bad-click sound nor count
        // toward the next block.
        if (Game01_PenaltyText.blockTime > 0)
        {
            return;
        }

        float t = Time.time;

        timesList.Add(t);

        // played sound
        if (badClickSound != null)
        {
            Singleton<Toolbox>.Instance.PlaySound(badClickSound, 0.0f);
        }


        // list is full ?
        while (timesList.Count > 10)
        {
            // At most one entry is over the limit per call, so this keeps the ten newest click
            // times.
            timesList.RemoveAt(0);
        }

        // check last 10 events
        if (timesList.Count >= 10 && t - timesList[0] < 10.0f)
        {
            Debug.Log("BadClick - BLOCK");
            blockClicks();
        }
    }

    void OnMouseUp()
    {
    }

    void blockClicks()
    {
        // Clearing the history makes counting start from zero after the block. The static flag
        // makes every Game01_Object ignore clicks.
        Game01_PenaltyText.blockTime = 5.0f;
        timesList.Clear();
        Game01_Object.isBlocked = true;
        Game01_PenaltyText ptScript = GameObject.Find("PenaltyText").GetComponent<Game01_PenaltyText>();
        ptScript.show();
    }

    void unblockClicks()
    {
        // Undoes blockClicks. The object named "PenaltyText" must exist, or GetComponent on the
        // null result throws.
        Game01_PenaltyText.blockTime = 0;
        Game01_Object.isBlocked = false;
        Game01_PenaltyText ptScript = GameObject.Find("PenaltyText").GetComponent<Game01_PenaltyText>();
        ptScript.hide();
    }
}
