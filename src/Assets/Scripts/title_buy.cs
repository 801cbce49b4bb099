using UnityEngine;

public class TitleBuy : MonoBehaviour {

	public ImageIDs imageID;
	public ImageIDs imagePressedID;
	public SoundAsset clickSound;

	// Use this for initialization
	void Start () {
		string str = Singleton<Toolbox>.Instance.GetResourceImagePath (imageID);
		Texture2D tex = Resources.Load<Texture2D> (str);
		Sprite spr = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f), 200f);
		GetComponent<SpriteRenderer>().sprite = spr;
	}
	
	// Update is called once per frame
	void Update () {
		if (Soomla.Store.LocalStoreInfo.full_game) {
			Destroy( gameObject );
		}
	}

	void OnMouseDown() {

		if( clickSound != null ) {
			Singleton<Toolbox>.Instance.PlaySound (clickSound, 0);
		}

		// set "held down" texture (NOTE: This can't be done in update because it would override whatever else was changing the sprite)
		string str = Singleton<Toolbox>.Instance.GetResourceImagePath (imagePressedID);
		Texture2D tex = Resources.Load<Texture2D> (str);
		Sprite spr = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f), 200f);
		GetComponent<SpriteRenderer>().sprite = spr;

	}

	void OnMouseUp() {
		// set "held up" texture (NOTE: This can't be done in update because it would override whatever else was changing the sprite)
		string str = Singleton<Toolbox>.Instance.GetResourceImagePath (imageID);
		Texture2D tex = Resources.Load<Texture2D> (str);
		Sprite spr = Sprite.Create (tex, new Rect(0,0,tex.width,tex.height), new Vector2(0.5f,0.5f), 200f);
		GetComponent<SpriteRenderer>().sprite = spr;


		GameObject.Find ("InstructionPanel").GetComponent<InstructionPanel>().Summon ();
		GameObject.Find ("PayWall").GetComponent<PayWall>().Summon ();

	}
	
	
}
