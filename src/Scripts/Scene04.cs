/*
 * Drives a scene built from a wolf, a character in bed, a door and windows. The first Update
 * starts the wolf's Walk together with a run of twelve sound calls. Every Update restarts idle
 * animations that have stopped and, every few seconds, plays one of two ambient sounds. The story
 * moves forward through one-shot flags, set either by the public Story methods or by
 * SomethingWasClicked, which Scene04_Clicked calls with the clicked object's name. Story_End turns
 * on the full-screen fade drawn in OnGUI, and Story_Next_Scene loads the level numbered one
 * higher.
 */
using UnityEngine;

public class Scene04 : MonoBehaviour
{
    [Header("Inspector Information")]
    public AnimIDs textAnimID;

    public bool ScrollOpened;

    public bool Paused;
    public Sprite play, pause, normal;

    /// <summary>
    /// Seconds left until the next ambient sound; starts at 5 and is reset to 3 or 4 after each
    /// sound.
    /// </summary>
    public float Countdown;
    public float AudioTime;
    /// <summary>
    /// Truncated to an int and copied to the parchment every frame while voice is on.
    /// </summary>
    public float WordIndex;
    public GameObject SoundManager;

    /// <summary>
    /// All of these except WolfGlow are looked up by object name in Start, which replaces any
    /// Inspector value; WolfGlow is not looked up and must be assigned in the Inspector.
    /// </summary>
    public GameObject Wolf, GrandBed, Windows, Door, Parchment2;
    public GameObject WolfGlow;

    /// <summary>
    /// Story01 to Story03 only ever go from false to true, and each one guards its step so the step
    /// runs once.
    /// </summary>
    public bool Story01, Story02, Story03, Story04;

    // DO NOT INTERFERE BELOW THIS

    public string scene;
    public int sceneInt;

    public Texture2D fadeTexture;
    /// <summary>
    /// OnGUI draws only while dir is 1. With fadeDir -1 and fadeSpeed 1, alpha grows by the frame
    /// time on each call and is clamped at 1.
    /// </summary>
    public float alpha = 0f;
    public int fadeSpeed;
    public int dir;
    public int fadeDir;
    /// <summary>
    /// Latches for Story_End and Story_Next_Scene, so repeated calls do nothing.
    /// </summary>
    public bool EndScene;
    public bool NextScene;

    /// <summary>
    /// False until the first Update runs the one-time start-up block.
    /// </summary>
    public bool Hidden;

    public bool MasterAnim = false;

    void Start()
    {
        Paused = false;
        Countdown = 5;

        Wolf = GameObject.Find("WOLF");
        GrandBed = GameObject.Find("GRANDB");
        Windows = GameObject.Find("Windows");

        Door = GameObject.Find("Door_Close");

        ScrollOpened = true;

        Story01 = false;
        Story02 = false;
        Story03 = false;
        Story04 = false;

        Hidden = false;

        SoundManager = GameObject.Find("SoundScript");

        Parchment2 = GameObject.Find("parchment");

        dir = 0;
        alpha = 0f;
        fadeSpeed = 1;
        fadeDir = -1;
        EndScene = false;
        NextScene = false;

        MasterAnim = false;

        // The clip is found by ID, added under its own name and made the default clip of this
        // object's Animation.
        string animPath = Singleton<Toolbox>.Instance.GetResourceAnimPath(textAnimID);
        AnimationClip textAnimClip = (AnimationClip)Resources.Load(animPath);
        animation.AddClip(textAnimClip, textAnimClip.name);

        animation.clip = textAnimClip;
    }

    void Update()
    {
        if (Singleton<Toolbox>.Instance.voiceOn)
        {
            // The float is cut down to an int, so 3.7 becomes word 3.
            Parchment2.GetComponent<parchment_anim>().WordIndex = (int)WordIndex;
        }

        // IMPORTANT STUFF TO DO
        if (Hidden == false)
        {
            // Set first so that the block runs on the first frame only.
            Hidden = true;

            Wolf.animation.Play("Walk");

            // Twelve calls with rising arguments from 0.28 to 2.4, started in the same frame as
            // Walk.
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(0.28f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(0.4f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(0.64f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(0.72f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(1.04f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(1.3f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(1.44f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(1.6f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(1.88f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(2.04f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(2.28f);
            SoundManager.GetComponent<AllSounds>().sound_cat_land_forest(2.4f);
        }

        // IDLE STATES
        if (GrandBed.animation.isPlaying == false)
        {
            // Story02 takes priority and keeps CuriousTwo looping. Before Story02, Idle loops
            // unless Story03 is already set, in which case the animation is left stopped.
            if (Story02)
            {
                GrandBed.animation.Play("CuriousTwo");
            }
            else if (!Story03)
            {
                GrandBed.animation.Play("Idle");
            }
        }

        // From Story02 on, the wolf is no longer put back to Idle when its animation ends.
        if (Wolf.animation.isPlaying == false && !Story02)
        {
            Wolf.animation.Play("Idle");
        }

        //SOUNDS
        Countdown -= Time.deltaTime;
        if (Countdown <= 0)
        {
            int MrSoundsmith;
            // A float Range up to 1.9999, cast down, gives 0 or 1 with nearly equal chances.
            MrSoundsmith = (int)Random.Range(0, 1.9999f);
            if (MrSoundsmith == 0)
            {
                SoundManager.GetComponent<AllSounds>().Wolf_Nose();
            }
            if (MrSoundsmith == 1)
            {
                SoundManager.GetComponent<AllSounds>().GrandBed_Melody();
            }

            // Both arguments are ints, so Unity's integer Range excludes the maximum and returns 3
            // or 4.
            Countdown = Random.Range(3, 5);
        }
    }
    public void Story01_Knock()
    {
        if (Story01 == false)
        {
            Story01 = true;
            SoundManager.GetComponent<AllSounds>().Wolf_Knock();
        }
    }

    /// <summary>
    /// Hides the wolf's glow, plays the door animation and starts the entry and curious sounds.
    /// After this step, Update loops CuriousTwo for the bed and no longer resets the wolf to Idle.
    /// </summary>
    public void Story02_Enter()
    {
        if (Story02 == false)
        {
            Story02 = true;
            WolfGlow.active = false;
            Door.animation.Play("Scene03_Door");
            SoundManager.GetComponent<AllSounds>().Wolf_Enter();
            SoundManager.GetComponent<AllSounds>().GrandBed_CuriousOne();
        }
    }

    /// <summary>
    /// Places the wolf at a fixed position and plays the window animation with its sounds.
    /// </summary>
    public void Story03_Close()
    {
        if (Story03 == false)
        {
            Story03 = true;
            Wolf.transform.position = new Vector3(7.25f, -1.31f, 0.15f);
            SoundManager.GetComponent<AllSounds>().GrandBed_CuriousOne();
            SoundManager.GetComponent<AllSounds>().Wolf_Close();
            Windows.animation.Play("Scene03_Window");
        }
    }

    public void Story_End()
    {
        if (EndScene == false)
        {
            EndScene = true;
            // Setting dir to 1 is what turns on the fade in OnGUI.
            dir = 1;
        }
    }

    public void Story_Next_Scene()
    {
        if (NextScene == false)
        {
            NextScene = true;

            // The level name is read as one leading character, a number and a six-character
            // suffix. For "04_scene", Substring(1, 8 - 7) gives "4", the increment gives 5, and
            // the format below yields "05_scene".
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
        if (dir == 1)
        {
            alpha -= fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01 (alpha);
            Color newColor = GUI.color;
            newColor.a = alpha;
            GUI.color = newColor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
        }
    }

    public void SomethingWasClicked(string Character)
    {
        // wolf story
        if (Character == "WOLF")
        {
            // The first wolf click counts only while Story01 is unset and none of the listed wolf
            // animations is playing, so a click during the walk-in is ignored.
            if (Story01 == false && Wolf.animation.IsPlaying("Walk") == false && Wolf.animation.IsPlaying("Walk04") == false && Wolf.animation.IsPlaying("Knock") == false && Wolf.animation.IsPlaying("Enter") == false && Wolf.animation.IsPlaying("IdleKnock") == false)
            {
                Story01 = true;
                SoundManager.GetComponent<AllSounds>().Wolf_Knock();
            }
            else if (Story02 == false && Story01 == true && Wolf.animation.IsPlaying("Walk04") == false && Wolf.animation.IsPlaying("Knock") == false && Wolf.animation.IsPlaying("Enter") == false && Wolf.animation.IsPlaying("Close") == false)
            {
                // A second wolf click, after Story01 and outside the listed animations, does the
                // same work as Story02_Enter.
                Story02 = true;
                WolfGlow.active = false;
                SoundManager.GetComponent<AllSounds>().Wolf_Enter();
                Door.animation.Play("Scene03_Door");
                SoundManager.GetComponent<AllSounds>().GrandBed_CuriousOne();
            }
        }
        if (Character == "GRANDB")
        {
            if (Story02 == false)
            {
                // Before the wolf enters, a click on the bed only plays a sound.
                SoundManager.GetComponent<AllSounds>().GrandBed_Glasses();
            }
            else if (Story02 == true && Story03 == false)
            {
                // After Story02, the first bed click does the work of Story03_Close, except that
                // GrandBed_CuriousOne is not played.
                Story03 = true;
                Wolf.transform.position = new Vector3(7.25f, -1.31f, 0.15f);
                SoundManager.GetComponent<AllSounds>().Wolf_Close();
                Windows.animation.Play("Scene03_Window");
            }
        }
    }
}
