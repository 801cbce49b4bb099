/*
 * Runs the second story scene around a basket handover. Characters idle with basket or no-basket
 * clips, ambient sounds play every 3 to 5 seconds, and story or click events start the basket
 * sequence. BasketTaken chooses the idles and sounds, and is set by Story02_Basket or by the first
 * allowed click on RED or MOM. The BasketFix object shows once Red's PutawayBasket passes 0.9 s
 * and hides when sound playback passes 0.1 s or the basket is handled. Story_End only starts the
 * fade; Story_Next_Scene loads the next numbered scene.
 */
using UnityEngine;

public class Scene02 : MonoBehaviour {	

	public AnimIDs textAnimID;

	public GameObject Red;
	public GameObject Mom;
	public GameObject Cat;
	public GameObject SoundManager;
	public GameObject MomBasket;
	
	public GameObject Parchment2;
	
	public GameObject Fix;
	
	public float TestTime;
	
	public float timePassed;
	
	public bool ScrollOpened;
	public bool Paused;
	public bool MomBasketHidden;
	public bool Story01Cat;
	public bool Story02Basket;
	public bool BasketTaken;
	
	public float Countdown;
	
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
	
	public bool MasterBool;
	
	void Start()
	{
		Story01Cat = false;
		Story02Basket = false;
		BasketTaken = false;
		Red = GameObject.Find("RED");
		Mom = GameObject.Find("MOM");
		Cat = GameObject.Find("CAT");
		MomBasket = GameObject.Find("MomBasket");
		ScrollOpened = false;
		Paused = false;
		Countdown = 5;
		SoundManager = GameObject.Find("SoundScript");
		
		Parchment2 = GameObject.Find("parchment");
		Fix = GameObject.Find("BasketFix");
		// Fix starts hidden; Update and the basket handlers switch it on and off.
		Fix.SetActive(false);
		
		dir = 0;
		alpha = 0;
		fadeSpeed = 1;
		fadeDir = -1;
		EndScene = false;
		NextScene = false;
		MasterBool = false;
		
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
		
		// After 1.25 s of Mom's StoryBasket clip, the separate basket object is hidden, once.
		if (Mom.animation["StoryBasket"].time > 1.25f && !MomBasketHidden)
		{
			MomBasketHidden = true;
			MomBasket.SetActive(false);
		}
	
		
		if (!Red.animation.isPlaying)
		{
			if (BasketTaken)
			{
				// An upper bound of 2.9999 truncates to 0, 1 or 2.
				int choice = (int)Random.Range(0,2.9999f);
				if (choice == 0)
				{
					Red.animation.Play("Idle");
				}
				else if (choice == 1)
				{
					Red.animation.Play("Idle2");	
				}
				else if (choice == 2)
				{
					Red.animation.Play("Idle3");
				}
			}
			else if (!BasketTaken)
			{	
				int choice = (int)Random.Range(0,1.9999f);
				if (choice == 0)
				{
					Red.animation.Play("IdleBasket");
				}
				else if (choice == 1)
				{
					Red.animation.Play("IdleBasket2");	
				}
			}
		}
		
		if (!Mom.animation.isPlaying)
		{
			if (BasketTaken)
			{
				Mom.animation.Play("Idle");
			}
			else if (!BasketTaken)
			{
				Mom.animation.Play("IdleBasket");
			}
		}
		
		if (!Cat.animation.isPlaying)
		{
			Cat.animation.Play("Idle");
		}
		
		Countdown -= Time.deltaTime;
		if (Countdown <= 0)
		{
			// The integer Random.Range leaves out its maximum, so choice is 0 to 3. Choice 3 plays
			// nothing until the basket is taken.
			int choice = Random.Range(0,4);
			if (choice == 0)
			{
				SoundManager.GetComponent<AllSounds>().Mom_Apron();
			}
			if (choice == 1)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Lick();
			}
			if (choice == 2)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Yawn();
			}
			if (choice == 3 && BasketTaken)
			{
				SoundManager.GetComponent<AllSounds>().Red_Ribbon();
			}
			Countdown = Random.Range(3f, 5f);
		}
		
		// Shows Fix again every frame while PutawayBasket's time is above 0.9.
		if (Red.animation["PutawayBasket"].time > 0.9f)
		{
			Fix.SetActive(true);
		}
		
		// Once the sound manager's current state time passes 0.1 s, Fix is hidden. Because this
		// runs after the line above, it wins within the same frame.
		if (SoundManager.GetComponent<AllSounds>().state != null)
		{
			timePassed = SoundManager.GetComponent<AllSounds>().state.time;
			if(timePassed > 0.1f)
			{
				Fix.SetActive(false);
			}
		}
		
	}
	
	public void Story01_Cat()
	{
		if (!Story01Cat)
		{
			SoundManager.GetComponent<AllSounds>().Cat_Yawn();
			Story01Cat = true;
		}
	}
	
	/// <summary>
	/// Runs once. If a click has already taken the basket, only the show sound plays; otherwise
	/// both story sounds play.
	/// </summary>
	public void Story02_Basket()
	{
		if (!Story02Basket)
		{
			if (BasketTaken)
			{
				Fix.SetActive(false);
				SoundManager.GetComponent<AllSounds>().Red_ShowBasket();
			}
			else if (!BasketTaken)
			{
				Fix.SetActive(false);
				SoundManager.GetComponent<AllSounds>().Red_StoryBasket();
				SoundManager.GetComponent<AllSounds>().Mom_StoryBasket();
			}
			BasketTaken = true;
			Story02Basket = true;
		}
	}
	
	/// <summary>
	/// Only sets dir, which starts the fade in OnGUI.
	/// </summary>
	public void Story_End()
	{
		if (!EndScene) 		
		{
			EndScene = true;
			dir = 1;
		}
	}
	
	/// <summary>
	/// Uses the same rule as Scene01 to build the name, so "02_scene" becomes "03_scene".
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
	
	public void SomethingWasClicked(string Character)
	{
		// RED reacts only when none of the listed clips is playing. The first such click takes the
		// basket with both story sounds, and later clicks jump or show it.
		if (Character == "RED" && !Red.animation.IsPlaying("StoryBasket") && !Red.animation.IsPlaying("ShowBasket")
			&& !Red.animation.IsPlaying("TakeBasket") && !Red.animation.IsPlaying("PutawayBasket") && !Red.animation.IsPlaying("Jump")
			&& !Red.animation.IsPlaying("CuriousOne") && !Red.animation.IsPlaying("CuriousTwo") && !Red.animation.IsPlaying("Clap")
			&& !Red.animation.IsPlaying("Fondle") && !Red.animation.IsPlaying("Pet"))
		{
			if (BasketTaken)
			{
				Fix.SetActive(false);
				int choice = (int)Random.Range(0,1.9999f);
				if (choice == 0)
				{
					SoundManager.GetComponent<AllSounds>().Red_Jump();
				}
				if (choice == 1)
				{
					SoundManager.GetComponent<AllSounds>().Red_ShowBasket();
				}
			}
			else if (!BasketTaken)
			{
				SoundManager.GetComponent<AllSounds>().Red_StoryBasket();
				SoundManager.GetComponent<AllSounds>().Mom_StoryBasket();
				BasketTaken = true;
			}
		}
		else if (Character == "MOM")
		{
			if (BasketTaken)
			{
				SoundManager.GetComponent<AllSounds>().Mom_Wave();
			}
			else if (!BasketTaken)
			{
				SoundManager.GetComponent<AllSounds>().Red_StoryBasket();
				SoundManager.GetComponent<AllSounds>().Mom_StoryBasket();
				BasketTaken = true;
			}
		}
		else if (Character == "CAT")
		{
			int choice = (int)Random.Range(0,1.9999f);
			if (choice == 0)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Meow();
			}
			if (choice == 1)
			{
				SoundManager.GetComponent<AllSounds>().Cat_Scratch();
			}
		}
	}
}
