/*
 * Shows a penalty countdown. The static blockTime is decremented each frame, and whenever the
 * child PenaltySeconds animation is idle, the child's sprite is set from the whole seconds left
 * and the clip is replayed. show and hide toggle that child's renderer. show plays the penalty
 * sounds once, and hide resets that flag. The static sounds and blockTime are shared by every
 * instance.
 */
using UnityEngine;

public class Game01_PenaltyText : MonoBehaviour
{
    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;
    public Sprite sprite4;
    public Sprite sprite5;

    public static SoundAsset penaltySound = null;
    public static SoundAsset penaltyClockSound = null;
    /// <summary>
    /// Seconds of blocking left, set from outside and counted down here by frame time.
    /// </summary>
    public static float blockTime = 0;

    private Sprite[] sprites;
    private bool soundPlayed;
    GameObject secondsGO;       // akwen z liczbami (zegar 5..4..3..)
    private static bool mBlocked;
    private int secondsToSet;

    float timeToBlock = 5.0f;

    void Start()
    {
        secondsGO = transform.FindChild("PenaltySeconds").gameObject;
        
        sprites = new Sprite[5];

        sprites[0] = sprite1;
        sprites[1] = sprite2;
        sprites[2] = sprite3;
        sprites[3] = sprite4;
        sprites[4] = sprite5;

        soundPlayed = false;
    }


    void Update()
    {

        // odswiezanie czasu zablokowania
        if (blockTime > 0)
        {
            // The count can overshoot below zero; the check that follows then stops refreshing the
            // countdown display.
            blockTime -= Time.deltaTime;
        }


        // OnAnimationEnd doesn't work, so the seconds animation is restarted here
        if (blockTime > 0)
        {
            if (!secondsGO.animation.isPlaying)
            {
                // Truncation picks the frame: 3.7 seconds left selects sprites[3], and 7.2 is
                // clamped to sprites[4].
                selectSprite((int)blockTime);
                secondsGO.animation.Play();
            }
        }
    }

    public static bool isBlocked()
    {
        return mBlocked;
    }

    public void setSeconds(int sec)
    {
        secondsToSet = sec - 1;     // Start - first frame in loop (5-1 -> 4)
    }


    // schowua akwen
    public void hide()
    {
        SpriteRenderer secondsRenderer = secondsGO.GetComponent<SpriteRenderer>();
        secondsRenderer.enabled = false;

        soundPlayed = false;
    }


    // pokazuje akwen <= jeœli nie pokazywaliœmy juz wczesniej
    public void show()
    {
        // pokazuje akwen
        SpriteRenderer secondsRenderer = secondsGO.GetComponent<SpriteRenderer>();
        secondsRenderer.enabled = true;


        // Play sounds once per block
        if (!soundPlayed)
        {
            soundPlayed = true;

            // Builds a fresh SoundAsset for the fixed warning clip on each first show, with no
            // delay and full volume.
            string resPath = Singleton<Toolbox>.Instance.GetResourceSoundPath(SoundIDs.minigame1_not_so_fast);

            SoundAsset sa = new SoundAsset();
            sa.delay = 0;
            sa.volume = 1.0f;
            sa.clip = (AudioClip)Resources.Load(resPath);

            Singleton<Toolbox>.Instance.PlaySound(sa, 0.0f);

            Singleton<Toolbox>.Instance.PlaySound(penaltySound, 0.0f);        // kara
            Singleton<Toolbox>.Instance.PlaySound(penaltyClockSound, 0.0f);   // zegar
        }
    }


    private void selectSprite(int idx)
    {
        // Clamps into the sprite array, so an idx of -2 shows sprites[0] and an idx of 9 shows
        // sprites[4].
        if (idx < 0)
        {
            idx = 0;
        }
        if (idx > (sprites.Length - 1))
        {
            idx = (sprites.Length - 1);
        }

        SpriteRenderer secondsRenderer = transform.FindChild("PenaltySeconds").GetComponent<SpriteRenderer>();
        secondsRenderer.sprite = sprites[idx];
    }
}
