using UnityEngine;

public class TitlePlay : MonoBehaviour {

	public ImageIDs imageID;
	public ImageIDs imagePressedID;
	public SoundAsset clickSound;

	public float fadeSpeed = 1.0f;
	public Texture2D fadeTexture;
	public int drawDepth = -1000;
	
	private float alpha;
	/// <summary>
	/// Negative so OnGUI's subtraction raises alpha; with fadeSpeed 1 the fade takes one second.
	/// </summary>
	private int fadeDir = -1;
	private int dir = 0;

	// Use this for initialization
	void Start () {
		string str = Singleton<Toolbox>.Instance.GetResourceImagePath (imageID);
		Texture2D tex = Resources.Load<Texture2D> (str);
		// Centre pivot at 200 pixels per unit: a 400-pixel-wide image spans two units.
		Sprite spr = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f), 200f);
		GetComponent<SpriteRenderer>().sprite = spr;
	}
	
	// Update is called once per frame
	void Update () {
		// load level once the fade is done
		if (alpha == 1) {
			Application.LoadLevel("01_scene");
		}

	}


	void OnGUI() {
		if( dir == 1 ) {
			alpha -= (fadeDir * fadeSpeed) * Time.deltaTime;
			// Clamping lets alpha reach exactly 1, which Update's equality test needs before
			// loading the scene.
			alpha = Mathf.Clamp01(alpha);

			Color c = GUI.color;
			c.a = alpha;
			GUI.color = c;
			// Lower depth draws on top, keeping the fade over other GUI.
			GUI.depth = drawDepth;
			GUI.DrawTexture (new Rect(0,0,Screen.width, Screen.height), fadeTexture);
		}
	}
	
	void OnMouseDown() {

		if( clickSound != null ) {
			Singleton<Toolbox>.Instance.PlaySound (clickSound, 0);
		}

		// set "held down" texture (NOTE: This can't be done in update because it would override whatever else was changing the sprite)
		string str = Singleton<Toolbox>.Instance.GetResourceImagePath (imagePressedID);
		Texture2D tex = Resources.Load<Texture2D> (str);
		Debug.Log ("Play_down_tex:" + tex + ", str:" + str);
		Sprite spr = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f), 200f);
		GetComponent<SpriteRenderer>().sprite = spr;
		Debug.Log ("Play_down_spr:" + spr + ", size:" + spr.rect.width + "," + spr.rect.height);

		// Starts the fade; dir is never reset, so releasing does not cancel it.
		dir = 1;
	}
	
	void OnMouseUp() {
		// set "held up" texture (NOTE: This can't be done in update because it would override whatever else was changing the sprite)
		string str = Singleton<Toolbox>.Instance.GetResourceImagePath (imageID);
		Texture2D tex = Resources.Load<Texture2D> (str);
		Debug.Log ("Play_up_tex:" + tex + ", str:" + str);
		Sprite spr = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f), 200f);
		GetComponent<SpriteRenderer>().sprite = spr;
		Debug.Log ("Play_up_spr:" + spr);
	}


}
