/*
 * Drives the cake game as a stage machine. Each frame, Update checks the current CakeStage, and
 * once that stage's condition is met it plays the transition animations and moves Stage forward.
 * The conditions are: a form chosen, six products added, stirring complete, the cake poured, then
 * ready for decorating. Other components advance it by writing to public fields such as Form,
 * Products, Stirs, CakePoured and ReadyForDecorating. Clicking the manager's own collider fills in
 * the current stage's condition, so the next Update moves on. Start looks up scene objects by name
 * and may summon the pay wall, and sounds are routed through the Toolbox singleton.
 */
using UnityEngine;
using System.Collections;

public class CakeManager : MonoBehaviour {
	
	public float QDelay;

    public SoundIDs productAddSound;
    public bool productAddSoundPlayed;

    public SoundIDs productEggSound;
    public bool productEggSoundPlayed;

    public SoundIDs spoonPlacedSound;
	public SoundIDs stiringFinishedSound;
	public SoundIDs pouringFinishedSound;

	public SoundIDs bakingStartSound;
	public SoundIDs bakingTooEarlySound;
	public SoundIDs bakingTooLateSound;
	public SoundIDs bakingDoneSound;
	public SoundIDs cakeLayedOnCupboardSound;

	public SoundIDs startDecoSound;

	public SoundIDs startEatingSound;

	public SoundAsset g2_oil;
	public SoundAsset g2_sugar;
	public SoundAsset g2_flour;
	public SoundAsset g2_egg;
	public SoundAsset g2_fast;
	public SoundAsset g2_stiring;
	public SoundAsset g2_cake_pour;
	public SoundAsset g2_oven_open;
	public SoundAsset g2_oven_close;
	public SoundAsset g2_oven_bad;
	public SoundAsset g2_land_cake;
	public SoundAsset g2_cupBoard_Open;
	public SoundAsset g2_cupBoard_Close;

    public SoundAsset[] g2_game02_cake_eat;
	
	private void PlaySound(SoundAsset sa, float qd)
    {
		Singleton<Toolbox>.Instance.PlaySound(sa, qd);
    }
	
	/// <summary>
	/// Coroutine body for PlayAnimation: waits delay seconds of game time, then plays clip on go's
	/// legacy Animation component.
	/// </summary>
	private IEnumerator PlayAnimRoutine(GameObject go, string clip, float delay)
	{
		yield return new WaitForSeconds(delay);
		go.animation.Play(clip);
	}
	
	/// <summary>
	/// Returns at once; the clip only starts after delay seconds, through PlayAnimRoutine running
	/// on this component.
	/// </summary>
	public void PlayAnimation(GameObject go, string clip, float delay)
	{
		StartCoroutine(PlayAnimRoutine(go, clip, delay));
	}
	
	public void sound_g2_oil(float QueDel = 0f)
    {
		PlaySound(g2_oil, QueDel);
    }
	public void sound_g2_sugar(float QueDel)
    {
		PlaySound(g2_sugar, QueDel);
	}
	public void sound_g2_flour(float QueDel = 0f)
    {
		PlaySound(g2_flour, QueDel);
    }
	public void sound_g2_egg(float QueDel)
    {
		PlaySound(g2_egg, QueDel);
    }
	public void sound_g2_fast(float QueDel = 0f)
    {
		PlaySound(g2_fast, QueDel);
    }

	GameObject IO;
	public CakeStage Stage;
	
	/// <summary>
	/// Stage name as text, for example "Baking" for CakeStage.Baking.
	/// </summary>
	public string StageString
	{
		get { return Stage.ToString(); }
	}
	public GameObject FormWindow;
	public FormShape Form;

	public bool ProductLocked;

	public int Products;

	public GameObject EggBowl;
	public GameObject Ingredients;

	public GameObject Stiring;
	public StirStage Stirs;
	public int StirSide;
	public GameObject Spoon;
	public GameObject Bowl1;

	public GameObject Bowl2;
	public GameObject PouringAndStiring;
	public GameObject Forms;
	public bool CakePoured;

	public bool ReadyForDecorating;
	public GameObject Back;
	public GameObject BackDeco;

	public DecorationMode decorationMode;

	public SpotItem spotItem;
	public ColorItem colorItem;

	/// <summary>
	/// Decoration actions are kept here and handed out only through the IActionStack interface
	/// below.
	/// </summary>
	private ActionStack decorationStack = new ActionStack();
	
	public IActionStack DecorationStack
	{
		get { return decorationStack; }
	}


	// Use this for initialization
	void Start () {
		// GameObject.Find only sees active objects with exactly these names.
		FormWindow = GameObject.Find("FormWindow");
		EggBowl = GameObject.Find("EggBowl");
		Bowl2 = GameObject.Find("BowlPour");
		Ingredients = GameObject.Find("Products");
		Stiring = GameObject.Find("Stiring");
		Spoon = GameObject.Find("Spoon");
		Bowl1 = GameObject.Find("Bowl");
		Forms = GameObject.Find("Forms");
		Back = GameObject.Find("Background");
		BackDeco = GameObject.Find("BackgroundDeco");
		PouringAndStiring = GameObject.Find("PouringAndStiring");
		// Resets the progress values that Update's stage checks read, so the game starts from form
		// selection with nothing added or stirred.
		ProductLocked = false;
		CakePoured = false;
		ReadyForDecorating = false;
		Products = 0;
		Stirs = StirStage.None;
		StirSide = 0;
				
		// Without the full game, a CAKE_GOOD balance of zero or less summons the pay wall.
		if (!Soomla.Store.LocalStoreInfo.full_game)
		{
			if(Soomla.Store.LocalStoreInfo.GoodsBalances[Soomla.Store.GameStoreAssets.CAKE_GOOD.ItemId]<=0)
				{
				GameObject payWall=GameObject.Find("PayWall");
				payWall.GetComponent<PayWall>().Summon();
				}
		}
				
	}
	
	void OnMouseDown()
	{
		// Shortcut click: marks the current stage's work as done, and Update makes the transition
		// on its next frame. Products set to 6 matches the AddingProducts check; from
		// FormSelection this also skips the form check.
		if (Stage == CakeStage.FormSelection || Stage == CakeStage.AddingProducts) {
			Stage = CakeStage.AddingProducts;
			Products = 6;
			Ingredients.SetActive (false);
		}
		else if (Stage == CakeStage.Stiring) {
			Stage = CakeStage.Stiring;
			Stirs = StirStage.Total;
			Stiring.SetActive(false);
		}
		else if (Stage == CakeStage.Pouring) {
			Stage = CakeStage.Baking;
            ReadyForDecorating = true;
			Oven oven = GameObject.Find ("Oven").GetComponent<Oven>();
			Bowl2.SetActive(false);
			oven.CakeBaked = true;
			oven.Baked.transform.parent.GetComponent<Form> ().TakePositionTwo = true;
		}
	}

	void Update() 
	{
		switch (Stage) 
		{
			case CakeStage.FormSelection:
				if(Form != FormShape.None) 
				{
					Stage = CakeStage.AddingProducts;  
					FormWindow.animation.Play ("Game02_Form");
				}
				break;
			case CakeStage.AddingProducts:
				// The check is for equality, so the stage advances only when Products is exactly
				// 6.
				if(Products == 6) {
					Stage = CakeStage.Stiring;
					EggBowl.animation.Play("CakeEggBowl");
				}
		
			break;
			case CakeStage.Stiring:
			if(Stirs == StirStage.Total) {
				Bowl1.SetActive(false);
				PouringAndStiring.SetActive(false);

				Bowl2.SetActive(true);
				// Stops the stirring sound through the spoon's bowl trigger before the spoon is
				// withdrawn.
				Spoon.GetComponent<Spoon> ().BowlColliderObject.GetComponent<StirBowlTrigger>().stopStiringSound();
				// Plays CakeSpoonStart in reverse: speed -1 with time set to the clip length runs
				// it from its end back to its start.
				Spoon.animation["CakeSpoonStart"].speed = -1;
				Spoon.animation["CakeSpoonStart"].time = Spoon.animation["CakeSpoonStart"].length;
				Spoon.animation.Play("CakeSpoonStart");
				sound_g2_fast(0);
				Forms.animation.Play("CakeFormStart");
				Stage = CakeStage.Pouring;
			}
			break;
			case CakeStage.Pouring:
				if(CakePoured)
					Stage = CakeStage.Baking;
			break;
			case CakeStage.Baking:
				// ReadyForDecorating is set by the Cupboard click or the Pouring shortcut; on
				// entering Decorating the oven is shown closed.
				if(ReadyForDecorating) {
					Stage = CakeStage.Decorating;
					Back.animation.Play("CakeBackground");
					BackDeco.animation.Play("CakeBackground2");
					Oven oven = GameObject.Find ("Oven").GetComponent<Oven>();
					oven.Close.SetActive(true);
					oven.Open.SetActive(false);
				}
				break;
			}
	}
}
