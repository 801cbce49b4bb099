/*
 * Directs one story scene: it caches scene objects by name, hides most of them on the first frame,
 * keeps each character looping an idle that depends on WolfIsGone, and plays random ambient sounds
 * on timers. Clicks arrive as object names through SomethingWasClicked from Scene06_Clicked. The
 * Forester's clips drive the plot: the end of Walk2 runs Story02_A, Walk3 past 60% closes the
 * door, and Angry at 50% starts a white fade. When that fade completes, WolfIsGone flips and the
 * cast is swapped, and the end of Angry fades back. Story05 becomes true at the swap and is read
 * by the scene's mouse and rabbit scripts.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class Scene06 : MonoBehaviour 
{
	/// <summary>
	/// Identifies the text animation clip that Start loads through Toolbox.
	/// </summary>
	public AnimIDs   textAnimID;
	
	public GameObject SoundManager;
	
	public string scene;
	
	public int sceneInt;
	
	public float Countdown;
	public float CountdownLight;
	public float AudioTime;
	
	public float QDelay;
	
	/// <summary>
	/// This value is cast to int and passed to the parchment each frame while voice is on.
	/// </summary>
	public float WordIndex;
	
	public GameObject Red;
	public GameObject RedSmall;
	public GameObject Cat;
	public GameObject CatScared;
	public GameObject CatScared2;
	public GameObject Cat2;
	public GameObject WolfBed;
	public GameObject WolfBed2;
	public GameObject GrandBed;
	
	public GameObject For;
	public GameObject For2;
	public GameObject Mom;
			
	public GameObject Cuckoo;
			
	public GameObject DoorOpen;
	public GameObject DoorClosed;
	public GameObject Light;
	public GameObject Shadow;
	
	public GameObject Dark2;
	public GameObject Lamp2;
	
	public GameObject Gift;
	
	public GameObject CheeseMouse;
	public GameObject CheeseRabbit;
	
	public GameObject Parchment2;
	
	/// <summary>
	/// After Start, each story flag is set only by its matching Story..._A method (Story05 also by
	/// OnFadeIn) and is never cleared here; the flags gate click handling and idle choices.
	/// </summary>
	public bool Story00;
	public bool Story01;
	public bool Story02;
	public bool Story03;
	public bool Story04;
	public bool Story05;

	/// <summary>
	/// EndScene and NextScene guard Story06_A_A and Story_Next_Scene so that each acts once.
	/// </summary>
	public bool EndScene;
	
	public bool NextScene;
	
	public bool Hidden;
	
	/// <summary>
	/// Splits the scene into before and after the fade; after Start it is set only by OnFadeIn.
	/// </summary>
	public bool WolfIsGone;
	
	/// <summary>
	/// One-shot guards for the door closing during Walk3, the fade-in at Angry's midpoint and the
	/// fade-out at Angry's end.
	/// </summary>
	public bool Doorss;
	public bool Doorss2;
	public bool Doorss3;
	
	public GameObject Fix;
	
	public float timePassed;
	
	public AnimationState state;
	
	public GameObject iWindow;	
	
	/// <summary>
	/// Every Find runs here while the objects are still active, because GameObject.Find returns
	/// only active objects.
	/// </summary>
	void Start()  
	{
		Countdown = 5.0f;	
		CountdownLight = 5.0f;	
		
		RedSmall = GameObject.Find ("SMALL");
		
		Red = GameObject.Find ("RED");
			
		Cat = GameObject.Find ("CAT");	
			
		Mom = GameObject.Find ("MOM");	
		
		CatScared = GameObject.Find ("CATR");
		CatScared2 = GameObject.Find ("CATR2");
		
		Cat2 = GameObject.Find ("CAT2");	
		
		WolfBed = GameObject.Find ("WOLFB");	
		WolfBed2 = GameObject.Find ("WOLF");
				
		GrandBed = GameObject.Find ("GRANDB");
		
		For = GameObject.Find ("HUNTER");
		For2 = GameObject.Find ("HUNTER2");
			
		DoorClosed = GameObject.Find ("DoorClosed");
		DoorOpen = GameObject.Find ("DoorOpen");
		
		Light = GameObject.Find ("Light");
		
		Shadow = GameObject.Find ("Shadow");
		
		Dark2 = GameObject.Find ("Dark2");
		Lamp2 = GameObject.Find ("Lamp2");

		Fix = GameObject.Find ("BasketFix");
		
		Parchment2 = GameObject.Find("parchment");
		Cuckoo = GameObject.Find("CuckooMAIN");
		
		Gift = GameObject.Find("gift");
		
		CheeseMouse = GameObject.Find("gift1");
		CheeseRabbit = GameObject.Find("cheese");
		
		SoundManager = GameObject.Find("SoundScript");
		
		Hidden = false;
		
		WolfIsGone = false;
	
		Story00 = false;
		Story01 = false; 
		Story02 = false;
		Story03 = false;
		Story04 = false;
		Story05 = false;
		
		EndScene = false;	
		
		NextScene = false;
		
		WolfIsGone = false;
		
		Doorss = false;
		Doorss2 = false;
		Doorss3 = false;			
		
		string animFile = Singleton<Toolbox>.Instance.GetResourceAnimPath( textAnimID );
		AnimationClip clp = (AnimationClip)Resources.Load(animFile);
		// The clip is added under its own name and made the default clip, so a plain Play on this
		// object plays it.
		animation.AddClip( clp, clp.name );
		animation.clip = clp;
	}
	
	void Update () 
	{
		if (Singleton<Toolbox>.Instance.voiceOn) 
		{ 
			Parchment2.GetComponent<parchment_anim>().WordIndex = (int)WordIndex; 
		}
				
		// This runs on the first frame only, after the Start methods have run, so they can still
		// find these objects by name before they are deactivated.
		if (Hidden == false)
		{
			Hidden = true;		
			
			Red.gameObject.SetActive(false);
			Cat.gameObject.SetActive(false);
			Cat2.gameObject.SetActive(false);
			GrandBed.gameObject.SetActive(false);		
			
			DoorOpen.gameObject.SetActive(false);
	
			Dark2.gameObject.SetActive(false);
			
			For.gameObject.SetActive(false);
					
			Shadow.gameObject.SetActive(false);
			
			Lamp2.gameObject.SetActive(false);
			
			Fix.gameObject.SetActive(false);
			
			Gift.gameObject.SetActive(false);
			
			CheeseMouse.gameObject.SetActive(false);
			CheeseRabbit.gameObject.SetActive(false);			
		}
		
		// Fix turns on once Red's PutawayBasket clip passes 0.9 s; the check below turns it off
		// again once the sound manager's current state has run past 0.1 s.
		if(Red.animation["PutawayBasket"].time > 0.9f )
		{
			Fix.SetActive(true);
		}	
		
		if(SoundManager.GetComponent<AllSounds>().state != null)
		{
			timePassed = SoundManager.GetComponent<AllSounds>().state.time;	
			
			if (timePassed > 0.1f) //блокирует проигрывание после дрожания
			{			
				Fix.SetActive(false);
			}
		}
		
		// Each character below restarts an idle when nothing is playing; which idle plays, or
		// whether one plays at all, depends on WolfIsGone.
		if (RedSmall.animation.isPlaying == false)
		{		
			if (WolfIsGone == false) {RedSmall.animation.Play("IdleScared");}
			else if (WolfIsGone == true) {RedSmall.animation.Play("Idle");}		
		}
		
		if (Mom.animation.isPlaying == false)
		{		
			if (WolfIsGone == false) {Mom.animation.Play("IdleScared");}
			else if (WolfIsGone == true) {Mom.animation.Play("Idle");}		
		}		
		
		// With Story01 set but Story02 not yet set, neither branch matches and the Forester gets
		// no idle.
		if (For.animation.isPlaying == false)
		{		
			if (Story00 == true && Story01 == false) {For.animation.Play("Idle1");}
			else if (Story02 == true) {For.animation.Play("Idle2");}		
		}		
		
		if (CatScared.animation.isPlaying == false && WolfIsGone == false)
		{		
			CatScared.animation.Play("Idle");		
		}
		
		if (CatScared2.animation.isPlaying == false && WolfIsGone == false)
		{		
			CatScared2.animation.Play("Idle");		
		}
		
		if (WolfBed.animation.isPlaying == false && WolfIsGone == false)
		{		
			WolfBed.animation.Play("Idle2");	
			
			// Truncating a float in [0, 1.9999] gives 0 or 1, one snore sound each; for example,
			// 1.4 becomes 1.
			int RandomSnorr = (int)Random.Range(0f,1.9999f);
			
			if(RandomSnorr == 0){ SoundManager.GetComponent<AllSounds>().sound_wolf_snorr2(0.0f); }
			if(RandomSnorr == 1){ SoundManager.GetComponent<AllSounds>().sound_wolf_snorr3(0.0f); }
		}
		
		if (GrandBed.animation.isPlaying == false && WolfIsGone == true)
		{		
			GrandBed.animation.Play("Idle");		
		}
		
		if (Red.animation.isPlaying == false && WolfIsGone == true)
		{		
			Red.animation.Play("Idle");		
		}
		
		if (Cat.animation.isPlaying == false && WolfIsGone == true)
		{		
			Cat.animation.Play("Idle");		
		}		
		
		if (Cat2.animation.isPlaying == false && WolfIsGone == true)
		{		
			Cat2.animation.Play("Idle");		
		}		
		
		// Ambient timer: every 3 to 5 s, one of four random actions plays, taken from the scared
		// set before the fade and from the calm set after it.
		Countdown -= Time.deltaTime;
		
		if(Countdown <= 0)
		{
			if (WolfIsGone == false)
			{
				int RandomCatScared = (int)Random.Range(0f,3.9999f);
				
				if(RandomCatScared == 0){ SoundManager.GetComponent<AllSounds>().CatScared_Shake(); }
				if(RandomCatScared == 1){ SoundManager.GetComponent<AllSounds>().WolfBed_Glasses(); }
				if(RandomCatScared == 2){ SoundManager.GetComponent<AllSounds>().WolfBed_Sleep(); } 	
				// Index 3 only plays while the Forester has arrived but not yet taken his second
				// walk; otherwise that tick is silent.
				if(RandomCatScared == 3 && Story00 == true && Story01 == false){ SoundManager.GetComponent<AllSounds>().For_Pipe1(); }				
			}
			else if (WolfIsGone == true)
			{			
				int RandomRed = (int)Random.Range(0f,3.9999f);
				
				if(RandomRed == 0){ SoundManager.GetComponent<AllSounds>().Cat_Lick(); }
				if(RandomRed == 1){ SoundManager.GetComponent<AllSounds>().Red_Wave(); }
				if(RandomRed == 2){ SoundManager.GetComponent<AllSounds>().GrandBed_Melody(); }		
				if(RandomRed == 3){ SoundManager.GetComponent<AllSounds>().Cat_Scratch(); }				
			}		
			
			Countdown = Random.Range(3f, 5f);
		}	
		
		// The light flicker reschedules itself every 5 to 10 s only while the wolf is present;
		// afterwards the timer stays at or below zero and nothing plays.
		CountdownLight -= Time.deltaTime;
		
		if(CountdownLight <= 0)
		{
			if (WolfIsGone == false)
			{
				Light.animation.Play ("Scene06_Light");
				
				SoundManager.GetComponent<AllSounds>().sound_light_buzz(QDelay);
				
				CountdownLight = Random.Range(5f, 10f);				
			}
		}	
			
		if(Red.animation["PutawayBasket"].time > 0.9f )
		{
			Fix.SetActive(true);
		}	
		
		if(state != null)
		{
			timePassed = state.time;	
			
			if (timePassed > 0.1f) //блокирует проигрывание после дрожания
			{			
				Fix.SetActive(false);
			}
		}
		
		// Once Walk2 has run past its end, Story02_A moves the Forester and opens the door; its
		// Story02 guard turns later frames into no-ops.
		if(For.animation["Walk2"].time > For.animation["Walk2"].length)
		{		
			Story02_A();
		}	
		
		// normalizedTime 0.6 means 60% through Walk3, for example 3 s into a 5 s clip; at that
		// point the door swaps back to closed, once.
		if (For.animation["Walk3"].normalizedTime > 0.6f && Doorss2 == false)
		{
			Doorss2 = true;
			
			DoorOpen.gameObject.SetActive(false);
			DoorClosed.gameObject.SetActive(true);		
		}	
		
		// Halfway through Angry, the one-second white fade starts, and OnFadeIn then swaps the
		// cast while the screen is covered.
		if (For.animation["Angry"].normalizedTime > 0.5f && Doorss == false)
		{
			Doorss = true;
			
			FadeIn();
		}			
		
		// At Angry's end the clip is stopped and the panel fades back to transparent, showing the
		// post-wolf scene.
		if (For.animation["Angry"].normalizedTime >=1 && Doorss3 == false)
		{
			Doorss3 = true;	
			
			For.animation.Stop();
			
			FadeOut();			
		}				
	}
				
	/// <summary>
	/// Each Story..._A method applies its effect only on the first call, guarded by its own flag.
	/// </summary>
	public void Story00_A ()
	{
		if (Story00 == false)
		{	
			Story00 = true;	
			
			For.gameObject.SetActive(true);
			
			SoundManager.GetComponent<AllSounds>().For_Walk1();	
		}
	}		
	
	public void Story01_A ()
	{
		if (Story01 == false)
		{	
			Story01 = true;	
			
			SoundManager.GetComponent<AllSounds>().For_Walk2();	
			
			iWindow.active = false;				
		}
	}
	
	public void Story02_A ()
	{
		if (Story02 == false)
		{	
			Story02 = true;	
	
			// Moves the Forester to HUNTER2's position; from here on, the story advances through
			// clicks on HUNTER2.
			For.transform.position = For2.transform.position;
			
			SoundManager.GetComponent<AllSounds>().For_Walk3();			
			
			DoorOpen.gameObject.SetActive(true);
			DoorClosed.gameObject.SetActive(false);		
			
			SoundManager.GetComponent<AllSounds>().sound_door_open(0.0f);
			SoundManager.GetComponent<AllSounds>().sound_door_close(1.0f);			
		}
	}
	
	public void Story03_A ()
	{
		if (Story03 == false)
		{	
			Story03 = true;		
			
			SoundManager.GetComponent<AllSounds>().For_Angry();		
		}
	}
	
	public void Story04_A ()
	{
		if (Story04 == false)
		{	
			Story04 = true;
			
		}
	}	
	
	public void Story05_A ()
	{
		if (Story05 == false)
		{	
			Story05 = true;
			
		}
	}	
	
	/// <summary>
	/// Uses the same fade as the Angry midpoint, so OnFadeIn runs again when it ends.
	/// </summary>
	public void Story06_A_A ()
	{
		if (EndScene == false)
		{
			EndScene = true;
			
			FadeIn();
		}
	}		
	
	public void Story_Next_Scene ()
	{
		if (NextScene == false)
		{	
			NextScene = true;
			
			// Derives the next scene name from the current one: for "05_scene", Substring(1, 8-7)
			// gives "5", which becomes 6 and is formatted as "06_scene".
			scene = Application.loadedLevelName;
			scene = scene.Substring( 1, scene.Length-7 );
			sceneInt = int.Parse(scene);
			sceneInt++;
			scene = sceneInt.ToString();
			scene = string.Format("{0}{1}{2}","0",scene,"_scene");	
			
			Application.LoadLevel(scene);	
		}
	}	

	/// <summary>
	/// Takes the clicked object's name and picks a reaction; a name not listed here, or listed with
	/// a WolfIsGone condition that isn't met, does nothing.
	/// </summary>
	public void SomethingWasClicked( string Character ) 
	{
		if (Character == "MOM") 
		{ 			
			if (WolfIsGone == true)
			{
				SoundManager.GetComponent<AllSounds>().Mom_Wave();	
			}
			else if (WolfIsGone == false)
			{	
				SoundManager.GetComponent<AllSounds>().Mom_Scared();	
			}			
		}
		
		else if (Character == "FORESTER") 
		{
			// Clicks are ignored while the Forester is walking or curious; otherwise the first
			// click runs Story00_A and the second runs Story01_A.
			if (For.animation.IsPlaying("Curious")   == false && For.animation.IsPlaying("Walk1") == false
			 && For.animation.IsPlaying("Walk2")     == false && For.animation.IsPlaying("Walk3") == false)
			{			
				if (Story00 == false)
				{
					Story00_A();
				}
				else if (Story00 == true && Story01 == false)
				{
					Story01_A();
				}
			}
		}		
		
		else if (Character == "HUNTER2") 
		{ 			
			// HUNTER2 only responds after Story02: before the fade it starts the Angry story once,
			// and after the fade it plays the pipe.
			if (Story02 == true)
			{
				if (For.animation.IsPlaying("Curious")   == false && For.animation.IsPlaying("Walk1") == false
				 && For.animation.IsPlaying("Walk2")     == false && For.animation.IsPlaying("Walk3") == false)
				{			
					if (Story03 == false && WolfIsGone == false)
					{
						Story03_A();
					}	
					else if (Story03 == true && WolfIsGone == true)
					{
						SoundManager.GetComponent<AllSounds>().For_Pipe2();						
					}
				}
			}
		}			
		
		
		else if (Character == "SMALL") 
		{ 
			if (WolfIsGone == true)
			{
				SoundManager.GetComponent<AllSounds>().RedSmall_Wave05();	
			}	
			else if (WolfIsGone == false)
			{	
				SoundManager.GetComponent<AllSounds>().RedSmall_Scared();	
			}		
		}
		
		else if (Character == "CAT") 
		{				
			int RandomCat = (int)Random.Range(0f,1.9999f);
			
			if(RandomCat == 0){ SoundManager.GetComponent<AllSounds>().Cat_Meow(); }
			if(RandomCat == 1){ SoundManager.GetComponent<AllSounds>().Red_Pet();  }				
		}
		
		else if (Character == "CAT2") 
		{
			SoundManager.GetComponent<AllSounds>().Cat2_Tongue2();
		}
		
		else if (Character == "RED")
		{		
			// Red only reacts when none of her story or click clips is playing.
			if(!Red.animation.IsPlaying("StoryBasket") && !Red.animation.IsPlaying("ShowBasket") && !Red.animation.IsPlaying("TakeBasket") && 
			   !Red.animation.IsPlaying("PutawayBasket") && !Red.animation.IsPlaying("Jump") && !Red.animation.IsPlaying("CuriousOne") && 
			   !Red.animation.IsPlaying("CuriousTwo") && !Red.animation.IsPlaying("Clap") && !Red.animation.IsPlaying("Fondle") && !Red.animation.IsPlaying("Pet"))
			{	 
				Fix.SetActive(false);
				
				// Of the values 0 to 3, only 0 and 2 play something, so about half of the clicks
				// on Red only clear Fix.
				int RandomRed = (int)Random.Range(0f,3.9999f);
				
				if(RandomRed == 0){ SoundManager.GetComponent<AllSounds>().Red_Jump(); }
				if(RandomRed == 2){ SoundManager.GetComponent<AllSounds>().Red_Pet();  }									
			}			
		}
		
		else if (Character == "CATR" && WolfIsGone == false)
		{		
			SoundManager.GetComponent<AllSounds>().CatScared_Meow_Sad();					
		} 
		
		else if (Character == "CATR2" && WolfIsGone == false)
		{		
			SoundManager.GetComponent<AllSounds>().CatScared2_Lean();					
		} 		
		
		else if (Character == "WOLF" 
		&& WolfBed.animation.IsPlaying("Clock") == false 
		&& For.animation.IsPlaying("Angry") == false)
		{				
			// Doubling the speed before Play makes the cuckoo clip run in half its normal time.
			Cuckoo.animation["Scene06_Cuckoo"].speed = 2.0f;		
			Cuckoo.animation.Play("Scene06_Cuckoo");
			
			SoundManager.GetComponent<AllSounds>().WolfBed_Clock();		
		} 	
		
		else if (Character == "GRANDBB" && WolfIsGone == true)
		{		
			SoundManager.GetComponent<AllSounds>().GrandBed_Glasses();		
		} 		
	} 

	/// <summary>
	/// Tweens the fade panel's colour to opaque white over one second, then calls OnFadeIn; FadeOut
	/// reverses this to transparent and calls the empty OnFadeOut.
	/// </summary>
	private void FadeIn()
	{
		SpriteRenderer sprite = GameObject.Find("fade_panel").GetComponent<SpriteRenderer>();
		HOTween.To(sprite, 1f, new TweenParms()
			.Prop("color", new Color (1f,1f,1f,1f))
			.OnComplete(OnFadeIn)
		);		
	}

	private void FadeOut()
	{
		SpriteRenderer sprite = GameObject.Find("fade_panel").GetComponent<SpriteRenderer>();
		HOTween.To(sprite, 1f, new TweenParms()
			.Prop("color", new Color (1f,1f,1f,0f))
			.OnComplete(OnFadeOut)
		);
	}

	/// <summary>
	/// Applies the post-wolf state while the screen is white: the sleeping wolf and scared cats are
	/// hidden, and Red, the calm cats and the grandmother appear. The light is replaced by Shadow
	/// and Lamp2, and Story05 is set for the mouse and rabbit scripts.
	/// </summary>
	void OnFadeIn()
	{	
		WolfIsGone = true;
		
		Red.SetActive(true);
		
		WolfBed.SetActive(false);
		
		WolfBed2.SetActive(false);
		
		CatScared.SetActive(false);
		CatScared2.SetActive(false);	
		
		Cat.SetActive(true);
		Cat2.SetActive(true);
		
		GrandBed.SetActive(true);
		
		Light.SetActive(false);
		
		Shadow.SetActive(true);
		
		Lamp2.gameObject.SetActive(true);
		
		Story05 = true;		
	}

	void OnFadeOut()
	{	
	}	
}
