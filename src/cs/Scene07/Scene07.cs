/*
 * Drives one storybook scene, in which five characters found by name in Start idle whenever their
 * animation stops, while a countdown in Update plays a random ambient line every few seconds.
 * Start must run before Update or the click handlers, because they use the objects it looks up.
 * Story01A and Story02A each play their line at most once, and SomethingWasClicked maps a clicked
 * name to a character sound.
 */
using UnityEngine;

public class Scene07 : MonoBehaviour 
{	
	public AnimIDs   textAnimID;
	
	public float Countdown;
	/// <summary>
	/// Kept as a float but truncated to int before it is handed to the parchment.
	/// </summary>
	public float WordIndex;
	
	public GameObject Red;
	public GameObject Cat;
	public GameObject Grand;
	public GameObject For;
	public GameObject Mom;
	
	public GameObject SoundManager; 
	
	public GameObject	Parchment2;
	
	public bool Story01;
	public bool Story02;
	
	public bool MainAnim;	
		
	void Start () 
	{	
		// The first ambient sound waits five seconds; later gaps are drawn from 2 to 4 seconds.
		Countdown = 5.0f;	
		
		Red = GameObject.Find ("RED");
		Cat = GameObject.Find ("CAT");
		Grand = GameObject.Find ("GRAND");
		For = GameObject.Find ("HUNTER");
		Mom = GameObject.Find ("MOM");
		
		Parchment2 = GameObject.Find("parchment");
		
		For.animation.Play("Look");

		Story01 = false;
		Story02 = false;

		MainAnim = false;
		
		SoundManager = GameObject.Find("SoundScript");
		
		// The clip is loaded from the path Toolbox gives for textAnimID and made this object's
		// default animation.
		string animFile = Singleton<Toolbox>.Instance.GetResourceAnimPath( textAnimID );
		AnimationClip clp = (AnimationClip)Resources.Load (animFile);
		animation.AddClip(clp, clp.name);
		animation.clip = clp;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Singleton<Toolbox>.Instance.voiceOn) 
		{ 
			Parchment2.GetComponent<parchment_anim>().WordIndex = (int)WordIndex; 
		}
		
		
		// Any character whose clip has finished falls back to its idle loop, so none is left
		// frozen after a one-off animation.
		if (Red.animation.isPlaying == false)
		{		
			Red.animation.Play("Idle");		
		}
		
		if (Grand.animation.isPlaying == false)
		{		
			Grand.animation.Play("IdleTwo");	
		}
		
		if (Mom.animation.isPlaying == false)
		{		
			Mom.animation.Play("Idle");		
		}
		
		if (Cat.animation.isPlaying == false)
		{		
			Cat.animation.Play("Idle");		
		}
		
		if (For.animation.isPlaying == false)
		{		
			For.animation.Play("Idle");		
		}						

		
		Countdown -= Time.deltaTime;
		
		if(Countdown <= 0)
		{
			
			// Truncating a value from 0 to 7.9999 gives 0 through 7, for example 7.95 becomes 7,
			// so the top value is reached but 8 never is.
			int RandomSound = (int)Random.Range(0f,7.9999f);
			
			if(RandomSound == 0){ SoundManager.GetComponent<AllSounds>().Red_Wave(); }
			if(RandomSound == 1){ SoundManager.GetComponent<AllSounds>().Red_Ribbon07(); }	
			if(RandomSound == 3){ SoundManager.GetComponent<AllSounds>().Mom_Apron(); }
			if(RandomSound == 4){ SoundManager.GetComponent<AllSounds>().For_Look(); }
			if(RandomSound == 5){ SoundManager.GetComponent<AllSounds>().Grand_Chair(); }	
			if(RandomSound == 6){ SoundManager.GetComponent<AllSounds>().Cat_Lick(); }
			if(RandomSound == 7){ SoundManager.GetComponent<AllSounds>().For_Move(); }	
			
			Countdown = Random.Range(2f, 4f);
		}			
	}
	
	public void Story01A ()
	{
		// The flag is only reset in Start, so repeated calls play the line once per scene load.
		if (Story01 == false)
		{	
			Story01 = true;	
			
			SoundManager.GetComponent<AllSounds>().For_Eat();							
		}
	}
	
	public void Story02A ()
	{
		if (Story02 == false)
		{	
			Story02 = true;	
			
			SoundManager.GetComponent<AllSounds>().Grand_Tea();					
		}
	}
	
	public void SomethingWasClicked( string Character ) 
	{		 
		if (Character == "RED")
		{		
			// Red reacts only while none of these story or reaction clips is playing, so a click
			// cannot cut one short.
			if(!Red.animation.IsPlaying("StoryBasket") && !Red.animation.IsPlaying("ShowBasket") && !Red.animation.IsPlaying("TakeBasket") && 
			   !Red.animation.IsPlaying("PutawayBasket") && !Red.animation.IsPlaying("Jump") && !Red.animation.IsPlaying("CuriousOne") && 
			   !Red.animation.IsPlaying("CuriousTwo") && !Red.animation.IsPlaying("Clap") && !Red.animation.IsPlaying("Fondle") && !Red.animation.IsPlaying("Pet"))
			{	 
				// The cast gives 0, 1 or 2, each mapped to one sound below.
				int RandomRed = (int)Random.Range(0f,2.9999f);
				
				if(RandomRed == 0){ SoundManager.GetComponent<AllSounds>().Red_Jump_07(); }
				if(RandomRed == 1){ SoundManager.GetComponent<AllSounds>().Red_Clap();  }	
				if(RandomRed == 2){ SoundManager.GetComponent<AllSounds>().Mom_Fondle();  }												
			}			
		}
		
		else if (Character == "MOM") 
		{		
			// The same truncation gives 0 or 1.
			int RandomMom = (int)Random.Range(0f,1.9999f);
			
			if(RandomMom == 0){ SoundManager.GetComponent<AllSounds>().Mom_Wave(); }
			if(RandomMom == 1){ SoundManager.GetComponent<AllSounds>().Mom_Fondle();  }				
		}		

		else if (Character == "SHOES") 
		{
			SoundManager.GetComponent<AllSounds>().Mom_Shoes();		
		}	
		
		else if (Character == "HUNTER") 
		{
			SoundManager.GetComponent<AllSounds>().For_Mustaches();		
		}			

		else if (Character == "CAKE") 
		{
			SoundManager.GetComponent<AllSounds>().For_Eat();		
		}			

		else if (Character == "CAT") 
		{	
			int RandomCat = (int)Random.Range(0f,1.9999f);
			
			if(RandomCat == 0){ SoundManager.GetComponent<AllSounds>().Cat_Meow(); }
			if(RandomCat == 1){ SoundManager.GetComponent<AllSounds>().Cat_Jump();  }				
		}	

		else if (Character == "GRAND") 
		{
			SoundManager.GetComponent<AllSounds>().Grand_Tea();		
		}				
	} 
}
