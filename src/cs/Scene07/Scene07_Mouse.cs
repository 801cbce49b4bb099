/*
 * Loops the mouse's What clip and, when it is clicked during that clip, plays Eat with an eating
 * sound; clicks during Eat are ignored until What restarts.
 */
using UnityEngine;

public class Scene07_Mouse : MonoBehaviour 
{
	public GameObject Object2;
	
	public GameObject SoundManager;

	// Use this for initialization
	void Start () 
	{
		SoundManager = GameObject.Find("SoundScript");	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Object2.animation.isPlaying == false)
		{			
			Object2.animation.Play("What");

		}
	}
	
	void OnMouseUp()  
	{
		if(Object2.animation.IsPlaying("What"))
		{		
			Object2.animation.Play("Eat");
			SoundManager.GetComponent<AllSounds>().sound_mouse_eat(2.8f);
		}
	}
}
