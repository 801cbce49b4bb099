/*
 * Runs the first story scene: character idles, ambient sounds, the grandmother's shoe-drop
 * sequence, the end-of-story fade and loading the next numbered scene. Story events call
 * Story01_Present, Story_End and Story_Next_Scene, and click scripts send object names into
 * SomethingWasClicked. The shoe flow shares flags with Scene01_Shoe and Scene01_ShoePlace: a SHOE
 * click sets ShoeDropped and plays ShoeDrop, Update then shows the draggable shoe and sets
 * CanMoveShoe, and the place trigger clears those flags so the cycle can repeat. When voice is on,
 * WordIndex is copied to the parchment every frame.
 */
using UnityEngine;

public class Scene01 : MonoBehaviour {
	
	public AnimIDs textAnimID;
	
	public bool ScrollOpened;
	public float Countdown;
	
	public GameObject Red;
	public GameObject Grand;
	public GameObject Mom;
	public GameObject Small;
	public GameObject Cat;
	
	public GameObject SoundManager;
	
	public GameObject GrandShoe1;
	public GameObject GrandShoe2;
	public GameObject ShoeDrop;
	public GameObject Shoe1;
	public GameObject Shoe2;
	
	public GameObject Parchment2;
	
	public bool Story01Present;
	public bool ShoeDropped;
	public bool Hidden;
	public bool CanMoveShoe;
	public bool Dropping;
	public bool FlyingShoe;
	public bool ShoeLand;
	
	public float GTime;
	public float GLength;
	
	/// <summary>
	/// When copied to the parchment this is truncated toward zero, so 2.9 becomes word 2.
	/// </summary>
	public float WordIndex;
	
	public string scene;
	public int sceneInt;
	
	public Texture2D fadeTexture; 
	public float alpha;         
	public int fadeSpeed;       
	public int dir;           
	public int fadeDir;         
	public bool EndScene;
	public bool NextScene;
	
	void Start()
	{
		Story01Present = false;
		ShoeDropped = false;
		// Red is looked up by the name "SMALL" and Small by "SMALL2"; these are the objects whose
		// idles Update restarts.
		Red = GameObject.Find("SMALL");
		Grand = GameObject.Find("GRAND");
		ShoeDrop = GameObject.Find("ShoeDrop");
		Shoe1 = GameObject.Find("Shoe1");
		Shoe2 = GameObject.Find("Shoe2");
		GrandShoe1 = GameObject.Find("Kapec_gora_lewy1");
		GrandShoe2 = GameObject.Find("Kapec_srodek_lewy1");
		Mom = GameObject.Find("MOM");
		Cat = GameObject.Find("CAT2");
		Small = GameObject.Find("SMALL2");
		Hidden = false;
		ScrollOpened = true;
		CanMoveShoe = false;
		Dropping = false;
		ShoeLand = false;
		FlyingShoe = false;
		// The first ambient sound plays five seconds in, and later ones follow every 3 to 5
		// seconds.
		Countdown = 5;
		SoundManager = GameObject.Find("SoundScript");
		Parchment2 = GameObject.Find("parchment");
		
		// dir stays 0 until Story_End sets it to 1, which turns on the fade in OnGUI. With fadeDir
		// -1 and fadeSpeed 1, alpha rises by one per second.
		dir = 0;
		alpha = 0;
		fadeSpeed = 1;
		fadeDir = -1;
		EndScene = false;
		NextScene = false;
		
		// Loads the text animation for textAnimID from Resources and makes it this object's
		// default clip. The path must point to an AnimationClip, because clip.name is read
		// straight away.
		var resourcePath = Singleton<Toolbox>.Instance.GetResourceAnimPath(textAnimID);
		var clip = Resources.Load(resourcePath) as AnimationClip;
		animation.AddClip(clip, clip.name);
		animation.clip = clip;

	}
	
	void Update()
	{		
		if (Singleton<Toolbox>.Instance.voiceOn == true)
		{
			Parchment2.GetComponent<parchment_anim>().WordIndex = (int)WordIndex;		
		}
		
		// Runs on the first frame only and hides the loose shoe until Grand's ShoeDrop clip has
		// finished.
		if (!Hidden)
		{
			Hidden = true;	
			ShoeDrop.gameObject.SetActive(false);
		}
		
		Countdown -= Time.deltaTime;
		if (Countdown <= 0)
		{
			// The float Random.Range returns a value from 0 to 1.9999, and the int cast truncates
			// it, so 1.3 gives 1 and 0.8 gives 0. That makes two roughly equal choices.
			int choice = (int)Random.Range(0,1.9999f);
			if (choice == 0)
			{
				SoundManager.GetComponent<AllSounds>().RedSmall_Head();
			}
			if (choice == 1)
			{
				SoundManager.GetComponent<AllSounds>().Grand_Melody();
			}
			Countdown = Random.Range(3f, 5f);
		}
		
		// Normalized times 0.2 and 0.5 in ShoeDrop trigger the placing and landing sounds.
		// FlyingShoe and ShoeLand latch so each sound plays once per drop, and Scene01_ShoePlace
		// resets them.
		if (Grand.animation["ShoeDrop"].normalizedTime > 0.2f && !FlyingShoe)
		{
			FlyingShoe = true;
			SoundManager.GetComponent<AllSounds>().sound_grandma_shoe_place(0.125f);
		}
		
		if (Grand.animation["ShoeDrop"].normalizedTime > 0.5f && !ShoeLand)
		{
			ShoeLand = true;	
			SoundManager.GetComponent<AllSounds>().sound_grandma_shoe(0.5f);
		}
		
		// Once ShoeDrop has played past its length, this swaps the shoes Grand wears for the loose
		// copies at the same position and rotation. It then switches her to Effort and unlocks the
		// achievement. CanMoveShoe both latches this block and lets Scene01_Shoe accept drags.
		if (Grand.animation["ShoeDrop"].time > Grand.animation["ShoeDrop"].length && !CanMoveShoe)
		{
			CanMoveShoe = true;
			ShoeDrop.gameObject.SetActive(true);
			Shoe1.transform.position = GrandShoe1.transform.position;
			Shoe2.transform.position = GrandShoe2.transform.position;
			Shoe1.transform.rotation = GrandShoe1.transform.rotation;
			Shoe2.transform.rotation = GrandShoe2.transform.rotation;
			GrandShoe1.gameObject.SetActive(false);
			GrandShoe2.gameObject.SetActive(false);
			Grand.animation.Stop();
			Grand.animation.PlayQueued("Effort",QueueMode.PlayNow);
			SoundManager.GetComponent<AllSounds>().sound_grandma_effort(0);
			Singleton<Toolbox>.Instance.UnlockAchievement(AchievementIDs.Barefoot);
		}

		if (!Red.animation.isPlaying)
		{
			int choice = (int)Random.Range(0,1.9999f);
			if (choice == 0)
			{
				Red.animation.Play("Idle");
			}
			if (choice == 1)
			{
				Red.animation.Play("Idle2");
			}
		}
		
		// While ShoeDropped is set, Grand keeps replaying Effort with a creak delayed by the sound
		// manager's QDelay; otherwise only Grand_Idle is called.
		if (!Grand.animation.isPlaying)
		{
			if (ShoeDropped)
			{
				Grand.animation.Play("Effort");
				SoundManager.GetComponent<AllSounds>().sound_grandma_creak(SoundManager.GetComponent<AllSounds>().QDelay);
			}
			else
			{
				SoundManager.GetComponent<AllSounds>().Grand_Idle();
			}
		}
		
		if (!Small.animation.isPlaying)
		{
			Small.animation.Play("Idle");
		}
		
		if (!Cat.animation.isPlaying)
		{
			Cat.animation.Play("Idle");
		}
		
		if (!Mom.animation.isPlaying)
		{
			Mom.animation.Play("Idle");
		}
		
	}
	
	/// <summary>
	/// Story01Present guards this, so the present sound plays at most once per scene load.
	/// </summary>
	public void Story01_Present()
	{
		if (!Story01Present)
		{
			SoundManager.GetComponent<AllSounds>().RedSmall_Present();
			Story01Present = true;
		}
	}
	
	/// <summary>
	/// Starts the fade by setting dir, turns off word highlighting, and plays the parchment clip
	/// backwards at 1.5x speed from its end. EndScene turns any later calls into no-ops.
	/// </summary>
	public void Story_End()
	{
		if (!EndScene) 		
		{
			EndScene = true;
			
			dir = 1;
			Parchment2.GetComponent<parchment_anim>().showWordHilight = false;
			Parchment2.animation["test_parchment"].time = Parchment2.animation["test_parchment"].length;
			Parchment2.animation["test_parchment"].speed = -1.5f;
			Parchment2.animation.Play("test_parchment");
		}
	}
	
	/// <summary>
	/// Builds the next scene name from the current one. It drops the first character and the last
	/// six ("_scene"), parses the rest, adds one and puts a "0" back in front. For "01_scene",
	/// Substring(1, 8-7) gives "1", which becomes 2 and then "02_scene".
	/// </summary>
	public void Story_Next_Scene()
	{
		if (!NextScene) 		
		{
			NextScene = true;
			scene = Application.loadedLevelName;
			scene = scene.Substring(1, scene.Length - 7);
			sceneInt = int.Parse(scene);
			sceneInt++;
			scene = sceneInt.ToString();
			scene = string.Format("{0}{1}{2}", "0", scene, "_scene");
			Application.LoadLevel(scene);
		}
	}
	
	/// <summary>
	/// Every GUI call adds fadeSpeed*deltaTime to alpha, because fadeDir is -1, and clamps it to
	/// 0..1. It then draws fadeTexture over the full screen at that alpha.
	/// </summary>
	void OnGUI()
	{
		if(dir == 1)
		{
			alpha -= fadeDir * fadeSpeed * Time.deltaTime;	
			alpha = Mathf.Clamp01(alpha);	
		
			Color temp = GUI.color;
			temp.a = alpha;
			GUI.color = temp;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		}
	}
	
	/// <summary>
	/// Reacts to a clicked object's name with separate if checks, so SMALL both plays a random jump
	/// or wave and plays Wave05. GRAND and SHOE react only before the shoe has dropped. SHOE starts
	/// Grand's ShoeDrop and clears the shoe's TakePosition.
	/// </summary>
	public void SomethingWasClicked(string Character)
	{
		if (Character == "SMALL")
		{
			// With an upper bound of 1.99, truncation still gives only 0 or 1.
			int choice = (int)Random.Range(0,1.99f);
			if (choice == 0)
			{
				SoundManager.GetComponent<AllSounds>().RedSmall_Jump();
			}
			if (choice == 1)
			{
				SoundManager.GetComponent<AllSounds>().RedSmall_Wave01();
			}
		}
		if (Character == "PRESENT")
		{
			SoundManager.GetComponent<AllSounds>().RedSmall_Present2();
		}
		if (Character == "GRAND" && !ShoeDropped)
		{
			int choice = (int)Random.Range(0,1.9999f);
			if (choice == 0)
			{
				SoundManager.GetComponent<AllSounds>().Grand_Wave();
			}
			if (choice == 1)
			{
				SoundManager.GetComponent<AllSounds>().Grand_Glasses();
			}
		}
		if (Character == "SHOE" && !ShoeDropped)
		{
			ShoeDropped = true;	
			ShoeDrop.GetComponent<Scene01_Shoe>().TakePosition = false;
			Grand.animation.Play("ShoeDrop");
		}
		if (Character == "SMALL")
		{
			SoundManager.GetComponent<AllSounds>().RedSmall_Wave05();
		}
		if (Character == "MOM")
		{
			SoundManager.GetComponent<AllSounds>().Mom_Wave();
		}
		if (Character == "CAT2")
		{
			SoundManager.GetComponent<AllSounds>().Cat2_Tongue2();
		}

	}
		
}
