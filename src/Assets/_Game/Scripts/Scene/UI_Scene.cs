/*
 * Scene button that shows its pressed sprite and plays an optional click sound on press. On
 * release it restores the normal sprite and starts a full-screen fade. When the fade's alpha is
 * clamped to 1, it loads the scene named by the current scene name with its last five characters
 * removed.
 */
using UnityEngine;

public class UI_Scene : MonoBehaviour
{
	public string scene;
	public Sprite normal;
	public Sprite pressed;
	public Texture2D fadeTexture;
	public float alpha;
	public int fadeSpeed;
	public int dir;
	public int fadeDir;

	public SoundAsset clickSound;
	
	// Use this for initialization
	void Start ()
	{
		dir = 0;
		alpha = 0f;
		fadeSpeed = 1;
		fadeDir = -1;
	}

	void OnMouseDown()
	{
		GetComponent<SpriteRenderer> ().sprite = pressed;
		
		if (clickSound != null)
		{
			Toolbox.Instance.PlaySound (clickSound, 0.0f);
		}
	}
	
	void OnMouseUp()
	{
		GetComponent<SpriteRenderer> ().sprite = normal;
		dir = 1;
	}
	
	void OnGUI()
	{
		if (dir == 1) 
		{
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
			
			// Removes the last five characters, so a 13-character name keeps its first 8.
			scene = scene.Remove(scene.Length-5);

			Toolbox.Instance.StopRead();

			Application.LoadLevel(scene);
		}
	}
}
