/*
 * Steps back one scene when clicked. Pressing plays the optional click sound. Releasing closes the
 * parchment by playing its clip in reverse and starts a full-screen fade, which OnGUI draws while
 * dir is 1. Once alpha reaches 1, Update builds the previous scene's name and loads it.
 */
using UnityEngine;

public class UI_Prev : MonoBehaviour
{
	public string scene;
	public int sceneInt;
	public Sprite normal;
	public Sprite pressed;
	public Texture2D fadeTexture;
	public float alpha;
	public int fadeSpeed;
	public int dir;
	public int fadeDir;

	public GameObject Parchment2;

	public bool End;

	public SoundAsset clickSound;
	
	// Use this for initialization
	void Start ()
	{
		End = false;

		Parchment2 = GameObject.Find("parchment");
		
		dir = 0;
		alpha = 0f;
		fadeSpeed = 1;
		fadeDir = -1;
	}

	public void MousePress()
	{
		if (clickSound != null)
		{
			Toolbox.Instance.PlaySound (clickSound, 0.0f);
		}
	}
	
	public void MouseRelease()
	{
		dir = 1;

		// End lets the parchment close run only on the first release; later releases only set dir
		// again.
		if(End == false)
		{
			End = true;

			Parchment2.GetComponent<parchment_anim>().showWordHilight = false;

			// Starting at the clip's last frame with speed -2 plays it backwards at twice normal
			// speed.
			Parchment2.animation["test_parchment"].time = Parchment2.animation["test_parchment"].length;
			Parchment2.animation["test_parchment"].speed = -2f;
			Parchment2.animation.Play ("test_parchment");
		}
	}
	
	void OnMouseDown()
	{
		MousePress();
	}
	
	void OnMouseUp()
	{
		MouseRelease();
	}
	
	void OnGUI()
	{
		if (dir == 1) 
		{
			// With fadeDir -1 and fadeSpeed 1, alpha rises by the frame's delta time on each call,
			// and Clamp01 stops it at exactly 1, the value Update waits for.
			alpha -= fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01 (alpha);
			Color guiColor = GUI.color;
			guiColor.a = alpha;
			GUI.color = guiColor;
			GUI.DrawTexture (new Rect (0,0,Screen.width, Screen.height), fadeTexture);
		}
	}
	
	void Update()
	{
		if (alpha == 1) 
		{
			scene = Application.loadedLevelName;
			
			// "03_scene" has length 8, so Substring(1, 1) gives "3", which becomes 2 and then
			// "02_scene"; a result of 0 loads "00_title" instead.
			scene = scene.Substring(1,scene.Length-7);

			sceneInt = int.Parse(scene);
			
			sceneInt --;

			scene = sceneInt.ToString();

			scene = string.Format("{0}{1}{2}","0",scene, "_scene");
		
			Toolbox.Instance.StopRead();

			if(sceneInt == 0)
			{
				scene = "00_title";
			}

			Application.LoadLevel(scene);
		}
	}
}
