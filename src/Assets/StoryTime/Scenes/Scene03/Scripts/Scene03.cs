/*
 * Drives the scene with Red, the cat and the wolf. A one-time block on the first Update starts Red
 * and the side cat walking in, default Idle loops fill the gaps, and a countdown plays a random
 * ambient sound every few seconds. The wolf goes through lean, laugh, come-out and point steps,
 * each guarded by a flag; the Story methods or clicks routed by name to SomethingWasClicked
 * advance them. Story06_RedFlowers swaps Red for her back view and reverses the wolf, which is
 * then hidden. Story_End starts a screen fade drawn in OnGUI, and Story_Next_Scene loads the next
 * numbered scene.
 */
using UnityEngine;

//------------------------------
// PAGE LOGIC BEHAVIOR
//------------------------------ 
public class Scene03 : MonoBehaviour 
{
	public AnimIDs textAnimID;
	public GameObject End;
	public GameObject SoundManager;
	public GameObject RedSide;
	public GameObject RedBack;
	public GameObject Cat;
	public GameObject CatSide;
	public GameObject Wolf;
	public GameObject Parchment2;
	public bool ScrollOpened;
	public bool Paused;
	public Sprite play;
	public Sprite pause;
	public Sprite normal;
	public bool CatChange;
	public bool Hidden;
	public bool Story02WolfLean;
	public bool Story03WolfLaugh;
	public bool Story04WolfComeOut;
	public bool Story05WolfPoint;
	public bool Story06RedFlowers;
	public bool EndWolf;
	public float Countdown;
	public float AudioTime;
	/// <summary>
	/// Copied to the parchment as an int while voice is on; nothing in this class writes it.
	/// </summary>
	public float WordIndex;
	//fade section
	public string scene;
	public int sceneInt;
	public Texture2D fadeTexture;
	public float alpha ;
	public int fadeSpeed;
	public int dir;
	public int fadeDir;  
	public bool EndScene;
	public bool NextScene;
	
	public bool MasterAnim;
	public GameObject wolf01;

	
	//------------------------------
	// SCENE SETUP
	//------------------------------

	void Start()
	{
		//master initial values
		End = GameObject.Find ("UI_Next");
		
		Story02WolfLean = false;
		Story03WolfLaugh = false;
		Story04WolfComeOut = false;	
		Story05WolfPoint = false;
		Story06RedFlowers = false;
		CatChange = false;
		EndWolf = false;
		
		Hidden = false;

		//for hiding the shadow object
		RedSide = GameObject.Find("REDS");
		RedBack = GameObject.Find("REDB");
		// GameObject.Find returns null for inactive objects, so RedBack has to be active when the
		// scene loads; it is hidden just below.
		if(RedBack == null)
		{
			Debug.LogError ("ERROR: Please enable 'RedBack' GameObject.");
		}
		Wolf = GameObject.Find("WOLF");
		Cat = GameObject.Find ("CAT");
		CatSide = GameObject.Find ("CATS");
		RedBack.SetActive(false);
		
		ScrollOpened = true;
		Paused = false;	
		Countdown = 5.0f;
		SoundManager = GameObject.Find("SoundScript");
		Parchment2 = GameObject.Find ("parchment");

		//camera fade
		dir = 0;
		alpha = 0;
		fadeSpeed = 1;
		fadeDir = -1;
		EndScene = false;
		NextScene = false;
		
		//add master animation to scene animation component
		MasterAnim = false;
		// The master clip's path comes from the Toolbox for textAnimID, and the clip becomes this
		// object's default clip.
		string animFileName = Singleton<Toolbox>.Instance.GetResourceAnimPath(textAnimID);
		AnimationClip anim = Resources.Load(animFileName) as AnimationClip;
		animation.AddClip(anim, anim.name);
		animation.clip = anim;

	}
	
	
	
	//------------------------------
	// SCENE LOGIC
	//------------------------------ 
	
	void Update() 
	{
		
		//Text
		if(Singleton<Toolbox>.Instance.voiceOn == true)
		{
			Parchment2.GetComponent<parchment_anim>().WordIndex = (int)WordIndex;
		}
		

		
		//shadow & cat active set up
		if(Hidden == false)
		{
			// Hidden starts false, so this block runs on the first Update only.
			Hidden = true;
			Cat.gameObject.SetActive(false);
			RedSide.animation.Play ("Walk03");
			CatSide.animation.Play ("Walk03");
			SoundManager.GetComponent<AllSounds>().sound_red_walk_03(0.0f);
			SoundManager.GetComponent<AllSounds>().sound_cat_walk_forest(0.0f);
		}
		
		// After the side cat's walk-in clip ends, the front cat is shown in its place.
		if(CatSide.animation ["Walk03"].time > CatSide.animation ["Walk03"].length && CatChange == false)
		{
			Cat.gameObject.SetActive(true);
			CatSide.gameObject.SetActive(false);
		}
		
		//Wolf Lean ending
		if(Wolf.animation ["Lean"].normalizedTime < 0.525f && EndWolf == true && Story06RedFlowers == true)
		{
			EndWolf = false;
			Wolf.SetActive(false);
		}
		
		//default animation loop, until higher priority animations get played
		if(!RedSide.animation.isPlaying)
		{
			RedSide.animation.Play("Idle");
		}
		
		if(!Cat.animation.isPlaying)
		{
			Cat.animation.Play("Idle");
		}
		
		// Once the wolf has leaned and has nothing playing, the story state picks its clip: after
		// the flowers step it replays Lean backwards from its end, before coming out it plays
		// IdleBack, and after coming out it plays IdleFront.
		if(!Wolf.animation.isPlaying && Story02WolfLean == true )
		{
			if(Story06RedFlowers == true)
			{
				Wolf.animation ["Lean"].time = Wolf.animation ["Lean"].length;
				Wolf.animation ["Lean"].speed = -1;
				Wolf.animation.Play ("Lean");
				EndWolf = true;
			}
			else if(Story04WolfComeOut == false)
			{
				Wolf.animation.Play("IdleBack");
			}
			else if(Story04WolfComeOut == true)
			{
				Wolf.animation.Play("IdleFront");
			}
		}
		
		Countdown -= Time.deltaTime;
		if( Countdown <= 0.0f)
		{
			// Casting the float range gives 0, 1 or 2. Choice 2 plays the nose sound after the
			// wolf comes out, the laugh after it leans, and nothing before that.
			int randomChoice = (int)Random.Range(0, 2.9999f);
			if(randomChoice == 0)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Lick();
			}
			if(randomChoice == 1)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Yawn();
			}
			if(randomChoice == 2)
			{
				if(Story04WolfComeOut == true)
				{
					SoundManager.GetComponent<AllSounds>().Wolf_Nose();
				}
				else if(Story02WolfLean == true)
				{
					SoundManager.GetComponent<AllSounds>().Wolf_Laugh();
				}
			}	
			Countdown = Random.Range(3.0f, 5.0f);
		}

	}
	

	
	//---------------------------------
	// All other scene functionality - may not be used.
	//---------------------------------
	
	
	public void Story02_WolfLean()
	{
		if(Story02WolfLean == false)
		{
			Story02WolfLean = true;
			SoundManager.GetComponent<AllSounds>().Wolf_Lean();
		}
	}

	public void Story03_WolfLaugh()
	{
		if(Story03WolfLaugh == false)
		{
			SoundManager.GetComponent<AllSounds>().Wolf_Laugh();
			Story03WolfLaugh = true;
		}
	}
	
	public void Story04_WolfComeOut()
	{
		if(Story04WolfComeOut == false)
		{
			SoundManager.GetComponent<AllSounds>().Wolf_ComeOut();
			// Moves the wolf's box collider center once the wolf has come out; the come-out click
			// step does the same.
			Wolf.GetComponent<BoxCollider2D>().center = new Vector2(0.275f, 0.15f);
			Story04WolfComeOut = true;
		}
	}
	
	public void Story05_WolfPoint()
	{
		if(Story05WolfPoint == false)
		{
			SoundManager.GetComponent<AllSounds>().Wolf_Point();
			Story05WolfPoint = true;
		}
	}
	
	public void Story06_RedFlowers()
	{
		if(Story06RedFlowers == false)
		{
			RedSide.animation.Stop();
			RedSide.SetActive(false);
			RedBack.SetActive(true);
			RedBack.animation["Flowers"].speed = 0.75f;
			RedBack.animation.Play ("Flowers");
			Wolf.animation.Stop();
			// Starting at the clip's end with speed -1 plays ComeOut backwards.
			Wolf.animation ["ComeOut"].time = Wolf.animation ["ComeOut"].length;
			Wolf.animation ["ComeOut"].speed = -1;
			Wolf.animation.Play ("ComeOut");
			SoundManager.GetComponent<AllSounds>().sound_wolf_03_back(0.0f);
			Story06RedFlowers = true;
		}
	}

	public void Story_End()
	{
		if(EndScene == false)
		{
			EndScene = true;
			dir = 1;
		}
	}


	public void Story_Next_Scene()
	{
		if(NextScene == false)
		{
			NextScene = true;
			scene = Application.loadedLevelName;
			// Drops the first character and the last six. For example, "03_scene" gives "3", which
			// becomes 4, and the format then builds "04_scene".
			scene = scene.Substring(1, scene.Length-7);
			sceneInt = int.Parse(scene);
			sceneInt++;
			scene=sceneInt.ToString();
			scene = string.Format("{0}{1}{2}", "0", scene, "_scene");
			Application.LoadLevel(scene);
		}
	}
	
	void OnGUI()
	{
		if (dir == 1)
		{
			//fade scene
			alpha -= fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01 (alpha);   
	        GUI.color = new Color (GUI.color.r,GUI.color.g,GUI.color.b, alpha);//set alpha value
	        GUI.DrawTexture(new Rect(0,0, Screen.width,Screen.height),fadeTexture);
		}
	}
	
	
	
	//---------------------------------
	// SOUND CLICK FUNCTION
	//---------------------------------
	
	//-------------------------------------------
	// When an object with the mouse-clicked-script attached is clicked.
	//-------------------------------------------
	public void SomethingWasClicked(string Character)
	{	
		//check who is clicked and what kind of sound is needed
		if(Character == "REDS")
		{
			// Character is the clicked object's name, as the click script passes it.
			SoundManager.GetComponent<AllSounds>().RedSide_Point();
		}
		if(Character == "WOLF")
		{
			// Wolf clicks are ignored while ComeOut, Lean, Laugh or Point is playing. Otherwise
			// each click takes the first unfinished step in the order lean, laugh, come out; after
			// that, every click plays the point sound.
			if(Story02WolfLean == false && Wolf.animation.IsPlaying("ComeOut") == false && Wolf.animation.IsPlaying("Lean") == false && Wolf.animation.IsPlaying("Laugh") == false && Wolf.animation.IsPlaying("Point") == false )
			{
				Story02WolfLean = true;
				SoundManager.GetComponent<AllSounds>().Wolf_Lean();
			}
			else if(Story03WolfLaugh == false && Wolf.animation.IsPlaying("ComeOut") == false && Wolf.animation.IsPlaying("Lean") == false && Wolf.animation.IsPlaying("Laugh") == false && Wolf.animation.IsPlaying("Point") == false)
			{
				Story03WolfLaugh = true;
				SoundManager.GetComponent<AllSounds>().Wolf_Laugh();
			}
			else if(Story04WolfComeOut == false && Wolf.animation.IsPlaying("ComeOut") == false && Wolf.animation.IsPlaying("Lean") == false && Wolf.animation.IsPlaying("Laugh") == false && Wolf.animation.IsPlaying("Point") == false )
			{
				SoundManager.GetComponent<AllSounds>().Wolf_ComeOut();
				Story04WolfComeOut = true;
				Wolf.GetComponent<BoxCollider2D>().center = new Vector2(0.275f, 0.15f);
			}
			else if(Story04WolfComeOut == true && Wolf.animation.IsPlaying("ComeOut") == false && Wolf.animation.IsPlaying("Lean") == false && Wolf.animation.IsPlaying("Laugh") == false && Wolf.animation.IsPlaying("Point") == false)
			{
				SoundManager.GetComponent<AllSounds>().Wolf_Point();
			}
		}
		else if(Character == "CAT")
		{
			// Casting the float range gives 0 or 1, which picks meow or scratch.
			int random = (int)Random.Range (0, 1.9999f);
			if(random == 0)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Meow();
			}
			if(random == 1)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Scratch();
			}
		}
	}
	
	
}
