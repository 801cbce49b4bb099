/*
 * Shows a congratulations sprite loaded from resources, keeps the child animation looping, and
 * spawns star particle prefabs at random points inside the configured rectangles. It spawns
 * partNumber stars at start and then one more each time creationDelay seconds pass. Optional
 * sounds play at start, and the second one loops until this object is destroyed.
 */
using UnityEngine;

public class RewardText_Script : MonoBehaviour {
	public int partNumber;
	
	public Rect[] rectangles;
	
	[Range(0, 2)]
	public float creationDelay = 0.5f;
	
	public AudioClip finalSound = null;
	public AudioClip finalSound2 = null;

	/// <summary>
	/// Holds the time of the last star spawn, which Update compares against creationDelay.
	/// </summary>
	private float lastStarsTime;
	
	private SpriteRenderer childSpriteRenderer;
	private Animation childAnimation;

	private AudioSource finalSoundAudioSource;

	// Use this for initialization
	void Start () {
		lastStarsTime = Time.time;
		childSpriteRenderer = gameObject.GetComponentInChildren<SpriteRenderer>();
		childAnimation = gameObject.GetComponentInChildren<Animation>();

		// A partNumber of zero or less spawns no stars at start.
		for(int i = 0; i < partNumber; i++) {
			makeRandomStars();
		}

		string resourcePath = Singleton<Toolbox>.Instance.GetResourceImagePath(ImageIDs.congrats);
		Texture2D resourceTexture = Resources.Load<Texture2D>(resourcePath);
		// The pivot is centered at 200 pixels per unit, so a 400 by 200 texture shows as 2 by 1
		// world units.
		Sprite newSprite = Sprite.Create(resourceTexture, new Rect(0, 0, resourceTexture.width, resourceTexture.height), new Vector2(0.5f, 0.5f), 200.0f);
		childSpriteRenderer.sprite = newSprite;
		
		if (finalSound != null) {
			SoundAsset celebrationAsset = new SoundAsset();
			celebrationAsset.clip = finalSound;
			celebrationAsset.delay = 0.0f;
			celebrationAsset.volume = 1.0f;

			Singleton<Toolbox>.Instance.PlaySound(celebrationAsset, 0.0f);
		}

		if (finalSound2 != null) {
			SoundAsset celebrationAsset = new SoundAsset();
			celebrationAsset.clip = finalSound2;
			celebrationAsset.delay = 0.0f;
			celebrationAsset.volume = 1.0f;
			
			// The returned source is kept so OnDestroy can stop the loop.
			finalSoundAudioSource = Singleton<Toolbox>.Instance.PlaySound(celebrationAsset, 0.0f);
			finalSoundAudioSource.loop = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Once the current clip ends, the animation switches to the Congrats_loop clip.
		if (!childAnimation.animation.isPlaying) {
			Debug.Log ("Reward::Update - !childAnimation.animation.isPlaying");
			childAnimation.animation.Play("Congrats_loop");
		}
	
	
		// With a delay of 0.5 and frames at 0.3 and 0.6 seconds after the last spawn, a star
		// appears on the 0.6 frame. At most one star spawns per frame.
		if (Time.time - lastStarsTime > creationDelay) {
			makeRandomStars();
			
			
			lastStarsTime = Time.time;
		}
	}
	
	
	void makeRandomStars () {
		Object prefab = Resources.Load("SpriteParticles");
		GameObject newStars = Object.Instantiate(prefab) as GameObject;
		newStars.transform.parent = this.gameObject.transform;
		
		// The integer Random.Range excludes its upper bound, so every index is valid. An empty
		// array gives index 0, and the lookup below throws.
		int randomIndex = Random.Range(0, rectangles.Length);
		
		Rect rectangle = rectangles[randomIndex];
		
		Vector3 localPosition = new Vector3( Random.Range(rectangle.xMin, rectangle.xMax), Random.Range(rectangle.yMin, rectangle.yMax), 1);
		
		// The z of 1 is replaced by the new prefab's world z.
		localPosition.z = newStars.transform.position.z;
		
		newStars.transform.localPosition = localPosition;
	}
	
	/// <summary>
	/// Loads a clip by sound ID from resources and plays it once at full volume.
	/// </summary>
	public static void playFinishSound (SoundIDs sid) {
		string resourcePath = Singleton<Toolbox>.Instance.GetResourceSoundPath(sid);
		
		SoundAsset soundAsset = new SoundAsset();
		soundAsset.delay = 0.0f;
		soundAsset.volume = 1.0f;
		
		soundAsset.clip = (AudioClip)Resources.Load(resourcePath);
		
		Singleton<Toolbox>.Instance.PlaySound(soundAsset, 0.0f);
	}

	// Ensure that the looping sound is stopped when we leave the scene
	void OnDestroy() {
		// The source is set only when finalSound2 was assigned.
		if (finalSoundAudioSource == null) return;

		if (finalSoundAudioSource.isPlaying) {
			finalSoundAudioSource.loop = false;
			finalSoundAudioSource.Stop();
		}
	}
}
