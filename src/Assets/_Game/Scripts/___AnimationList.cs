/*
 * Holds references to the scene's character objects and a set of parameterless methods that each
 * start one named clip on one of them. Start looks up every character by object name, so a
 * character missing from the scene leaves its field null, and any method that uses it throws. Most
 * methods play their clip only while that character's resting clip is playing ("Idle", or a
 * variant such as "IdleBasket", "IdleBack", "IdleFront", "Idle04" or "Effort"). A request made
 * during another clip is therefore dropped, not queued. A few methods also set story flags
 * recording which clips have been started.
 */
using UnityEngine;

public class ___AnimationList : MonoBehaviour
{
	public bool ScrollOpened;
	public bool Paused;

	public Sprite play;
	public Sprite pause;
	public Sprite normal;

	public float Countdown;
	public float AudioTime;

	
	public GameObject Red;
	public GameObject RedSide;
	public GameObject RedBack;
	public GameObject RedSmall;

	public GameObject Cat;
	public GameObject CatSide;
	public GameObject CatScared;

	public GameObject Wolf;
	public GameObject WolfBed;

	public GameObject Grand;
	public GameObject GrandBed;

	public GameObject For;
	public GameObject ForSide;
	public GameObject Mom;

	/// <summary>
	/// Start resets Story01 and Story02 only; Story03 to Story05 keep the value the component was
	/// saved with until a method below sets one.
	/// </summary>
	public bool Story01;
	public bool Story02;
	public bool Story03;
	public bool Story04;
	public bool Story05;

	/// <summary>
	/// The AnimationState returned for the TakeBasket clip queued by Red_Jump or Red_Ribbon; each
	/// call replaces it.
	/// </summary>
	public AnimationState state;

	/// <summary>
	/// Each flag is set true by the method for that beat, and none is cleared in this class.
	/// Story02WolfLean also guards Wolf_Lean.
	/// </summary>
	public bool Story01AllWalk;
	public bool Story02WolfLean;
	public bool Story03WolfLaugh;
	public bool Story04WolfComeOut;
	public bool Story05WolfPoint;
	public bool Story06RedFlowers;

	public bool EndWolf;

	void Start () 
	{
		Paused = false;
		Countdown = 5f;
	
		// The lookups happen once here, so objects created or renamed after Start are not picked
		// up.
		Red = GameObject.Find ("RED");
		RedSide = GameObject.Find ("REDS");
		RedBack = GameObject.Find ("REDB");
		RedSmall = GameObject.Find ("REDL");

		Cat = GameObject.Find ("CAT");
		CatSide = GameObject.Find ("CATS");
		CatScared = GameObject.Find ("CATR");

		Wolf = GameObject.Find ("WOLF");
		WolfBed = GameObject.Find ("WOLFB");

		Grand = GameObject.Find ("GRAND");
		GrandBed = GameObject.Find ("GRANDB");

		For = GameObject.Find ("FOR");
		ForSide = GameObject.Find ("FORS");
		Mom = GameObject.Find ("MOM");

		Story01 = false;
		Story02 = false;
	}

	//Red_StoryBasket
	void Red_StoryBasket () {
		// Red and Mom start their basket clip only from IdleBasket, not from Idle.
		if (Red.animation.IsPlaying ("IdleBasket")) {
			Red.animation.Play("StoryBasket");
			
		}
	}

	void Red_BasketMove () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("BasketMove");

		}
	}

	void Red_ShowBasket () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("ShowBasket");
			
		}
	}

	void Red_Jump () {
		if (Red.animation.IsPlaying ("Idle")) {
			// Play stops Idle. Jump and TakeBasket are then queued with CompleteOthers, so each
			// waits for the clips before it to finish, giving PutawayBasket, then Jump, then
			// TakeBasket.
			Red.animation.Play("PutawayBasket");
			Red.animation.PlayQueued ("Jump", QueueMode.CompleteOthers);
			state = Red.animation.PlayQueued("TakeBasket", QueueMode.CompleteOthers);
		}
	}

	void Red_Ribbon () {
		if (Red.animation.IsPlaying ("Idle")) {
			// Same three-step chain as Red_Jump, with Ribbon in the middle.
			Red.animation.Play("PutawayBasket");
			Red.animation.PlayQueued ("Ribbon", QueueMode.CompleteOthers);
			state = Red.animation.PlayQueued("TakeBasket", QueueMode.CompleteOthers);
		}
	}

	void Red_CuriousOne () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("CuriousOne");
		}
	}

	void Red_CuriousTwo () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("CuriousTwo");
			
		}
	}

	void Red_Scared () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("Scared");
		}
	}

	void Red_Wave () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("Wave");
		}
	}

	//Red_PetCat
	void Red_PetCat () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("PetCat");
		}
	}

	void Red_Clap () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("Clap");
		}
	}

	//Red_Fondle
	void Red_Fondle () {
		if (Red.animation.IsPlaying ("Idle")) {
			Red.animation.Play("Fondle");
		}
	}

	//RedSide_Point
	void RedSide_Point () {
		// The side, back, small and scared variants are separate objects with their own Idle clip,
		// so each check runs on that object, not on Red or Cat.
		if (RedSide.animation.IsPlaying ("Idle")) {
			RedSide.animation.Play("Point");
		}
	}

	//RedSide_Walk04
	void RedSide_Walk04 () {
		if (RedSide.animation.IsPlaying ("Idle")) {
			RedSide.animation.Play("Walk04");
			
		}
	}

	//RedSmall_Present
	void RedSmall_Present () {
		if (RedSmall.animation.IsPlaying ("Idle")) {
			RedSmall.animation.Play("Present");
		}
	}

	void RedSmall_Head () {
		if (RedSmall.animation.IsPlaying ("Idle")) {
			RedSmall.animation.Play("Head");
			
		}
	}

	void RedSmall_Jump () {
		if (RedSmall.animation.IsPlaying ("Idle")) {
			RedSmall.animation.Play("Jump");
			
		}
	}

	void RedSmall_Wave () {
		if (RedSmall.animation.IsPlaying ("Idle")) {
			RedSmall.animation.Play("Wave");
			
		}
	}

	void RedSmall_Scared () {
		if (RedSmall.animation.IsPlaying ("Idle")) {
			RedSmall.animation.Play("Scared");
			
		}
	}

	//Mom_StoryBasket
	void Mom_StoryBasket () {
		if (Mom.animation.IsPlaying ("IdleBasket")) {
			Mom.animation.Play("StoryBasket");
			
		}
	}

	//Mom_Wave
	void Mom_Wave () {
		if (Mom.animation.IsPlaying ("Idle")) {
			Mom.animation.Play("Wave");
			
		}
	}

	void Mom_Apron () {
		if (Mom.animation.IsPlaying ("Idle")) {
			Mom.animation.Play("Apron");
			
		}
	}

	void Mom_Shoes () {
		if (Mom.animation.IsPlaying ("Idle")) {
			Mom.animation.Play("Shoes");
			
		}
	}

	void Mom_Fondle () {
		if (Mom.animation.IsPlaying ("Idle")) {
			Mom.animation.Play("Fondle");
			
		}
	}

	void Mom_Scared () {
		if (Mom.animation.IsPlaying ("Idle")) {
			Mom.animation.Play("Scared");
			
		}
	}

	//Cat_Scratch
	void Cat_Scratch () {
		if (Cat.animation.IsPlaying ("Idle")) {
			Cat.animation.Play("Scratch");

		}
	}
	
	//Cat_Lick
	void Cat_Lick () {
		if (Cat.animation.IsPlaying ("Idle")) {
			Cat.animation.Play("Lick");

		}
	}
	
	void Cat_Yawn () {
		if (Cat.animation.IsPlaying ("Idle")) {
			Cat.animation.Play("Yawn");

		}
	}
	
	void Cat_Meow () {
		if (Cat.animation.IsPlaying ("Idle")) {
			// The clip name differs from the method name here: it plays MeowNormal.
			Cat.animation.Play("MeowNormal");

		}
	}
	
	void Cat_Pet () {
		if (Cat.animation.IsPlaying ("Idle")) {
			Cat.animation.Play("Pet");

		}
	}
	
	void Cat_Jump () {
		if (Cat.animation.IsPlaying ("Idle")) {
			Cat.animation.Play("Jump");

		}
	}

	void CatSide_Walk03 () {
		if (CatSide.animation.IsPlaying ("Idle")) {
			CatSide.animation.Play("Walk03");
		}
	}
	
	void CatSide_Walk04 () {
		if (CatSide.animation.IsPlaying ("Idle")) {
			CatSide.animation.Play("Walk04");
		}
	}
	
	void CatSide_Run () {
		if (CatSide.animation.IsPlaying ("Idle")) {
			CatSide.animation.Play("Run");
		}
	}

	void CatScared_Shake () {
		if (CatScared.animation.IsPlaying ("Idle")) {
			CatScared.animation.Play("Shake");
		}
	}
	
	void CatScared_MeowSad () {
		if (CatScared.animation.IsPlaying ("Idle")) {
			CatScared.animation.Play("MeowSad");
		}
	}
	
	void CatScared_Lean () {
		if (CatScared.animation.IsPlaying ("Idle")) {
			CatScared.animation.Play("Lean");
		}
	}
	
	//Grand_Wave
	void Grand_Wave () {
		if (Grand.animation.IsPlaying ("Idle")) {
			Grand.animation.Play("Wave");
		}
	}
	
	void Grand_Glasses () {
		if (Grand.animation.IsPlaying ("Idle")) {
			Grand.animation.Play("Glasses");
		}
	}
	
	void Grand_Head () {
		if (Grand.animation.IsPlaying ("Idle")) {
			Grand.animation.Play("Head");
		}
	}
	
	void Grand_ShoeDrop () {
		if (Grand.animation.IsPlaying ("Idle")) {
			Grand.animation.Play("ShoeDrop");
		}
	}
	
	void Grand_ShoePlace () {
		// Runs only while Effort is playing; this is the one Grand clip that does not start from
		// Idle.
		if (Grand.animation.IsPlaying ("Effort")) {
			Grand.animation.Play("ShoePlace");
		}
	}
	
	void Grand_Melody () {
		if (Grand.animation.IsPlaying ("Idle")) {
			Grand.animation.Play("Melody");
		}
	}
	
	void Grand_ChairTree () {
		if (Grand.animation.IsPlaying ("Idle")) {
			Grand.animation.Play("ChairTree");
		}
	}
	
	void Grand_Tea () {
		if (Grand.animation.IsPlaying ("Idle")) {
			Grand.animation.Play("Tea");
		}
	}

	//GrandBed_CuriousOne
	void GrandBed_CuriousOne () {
		if (GrandBed.animation.IsPlaying ("Idle")) {
			// The flag is set as soon as the Idle check passes, before Play, so it records that
			// the clip was started, not finished.
			Story03 = true;

			GrandBed.animation.Play("CuriousOne");
		}
	}
	
	void GrandBed_CuriousTwo () {
		if (GrandBed.animation.IsPlaying ("Idle")) {
			GrandBed.animation.Play("CuriousTwo");
		}
	}
	
	void GrandBed_Glasses () {
		if (GrandBed.animation.IsPlaying ("Idle")) {
			GrandBed.animation.Play("Glasses");
		}
	}
	
	void GrandBed_Melody () {
		if (GrandBed.animation.IsPlaying ("Idle")) {
			GrandBed.animation.Play("Melody");
		}
	}

	//Wolf_Lean
	void Wolf_Lean () {
		// Guarded by its own flag instead of an idle check, so Lean plays at most once for this
		// component's life, whatever clip the wolf is in.
		if (Story02WolfLean == false) {
			Story02WolfLean = true;
			Wolf.animation.Play("Lean");
		}
	}
	
	void Wolf_Laugh () {
		// The wolf's resting clip depends on the story position. IdleBack gates Laugh and ComeOut,
		// IdleFront gates Point and Nose, and Idle04 gates Walk04, Knock, Enter, Close and Nose04.
		if (Wolf.animation.IsPlaying ("IdleBack")) {
			Story03WolfLaugh = true;
		
			Wolf.animation.Play("Laugh");

		}
	}
	
	void Wolf_ComeOut () {
		if (Wolf.animation.IsPlaying ("IdleBack")) {
			Story04WolfComeOut = true;
			
			// Sets the collider's center to a fixed local offset before ComeOut plays. Nothing
			// here sets it back, so the new position holds for later clicks.
			Wolf.GetComponent<BoxCollider2D>().center = new Vector2(0.275f, 0.15f);

			Wolf.animation.Play("ComeOut");
		}
	}
	
	void Wolf_Point () {
		if (Wolf.animation.IsPlaying ("IdleFront")) {
			Story05WolfPoint = true;

			Wolf.animation.Play("Point");
		}
	}

	void Wolf_Nose () {
		if (Wolf.animation.IsPlaying ("IdleFront")) {
			Wolf.animation.Play("Nose");
		}
	}

	void Wolf_Walk04 () {
		if (Wolf.animation.IsPlaying ("Idle04")) {
			Wolf.animation.Play("Walk04");
		}
	}

	void Wolf_Knock () {
		if (Wolf.animation.IsPlaying ("Idle04")) {
			// Story01, Story02 and Story03 record Knock, Enter and Close in turn;
			// GrandBed_CuriousOne can also set Story03.
			Story01 = true;
			Wolf.animation.Play("Knock");
		}
	}

	void Wolf_Enter () {
		if (Wolf.animation.IsPlaying ("Idle04")) {
			Story02 = true;
			Wolf.animation.Play("Enter");
		}
	}
	
	void Wolf_Close () {
		if (Wolf.animation.IsPlaying ("Idle04")) {
			Story03 = true;
			Wolf.animation.Play("Close");
		}
	}

	void Wolf_Nose04 () {
		if (Wolf.animation.IsPlaying ("Idle04")) {
			Wolf.animation.Play("Nose04");
		}
	}

	//WolfBed_RoarSmall
	void WolfBed_RoarSmall () {
		// WolfBed is a separate object with its own Idle. Idle2 and Idle3 are played as ordinary
		// clips and, like the others, start only while Idle is playing.
		if (WolfBed.animation.IsPlaying ("Idle")) {
			WolfBed.animation.Play("RoarSmall");
		}
	}
	
	void WolfBed_RoarBig () {
		if (WolfBed.animation.IsPlaying ("Idle")) {
			WolfBed.animation.Play("RoarBig");
		}
	}
	
	void WolfBed_Cover () {
		if (WolfBed.animation.IsPlaying ("Idle")) {
			WolfBed.animation.Play("Cover");
		}
	}
	
	void WolfBed_Idle2 () {
		if (WolfBed.animation.IsPlaying ("Idle")) {
			WolfBed.animation.Play("Idle2");
		}
	}
	
	void WolfBed_Glasses () {
		if (WolfBed.animation.IsPlaying ("Idle")) {
			WolfBed.animation.Play("Glasses");
		}
	}
	
	void WolfBed_Sleep () {
		if (WolfBed.animation.IsPlaying ("Idle")) {
			WolfBed.animation.Play("Sleep");
		}
	}
	
	void WolfBed_Idle3 () {
		if (WolfBed.animation.IsPlaying ("Idle")) {
			WolfBed.animation.Play("Idle3");
		}
	}
}
