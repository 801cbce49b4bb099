/*
 * Runs a scene with Red, a cat, a wolf in bed and several other characters. The first Update hides
 * Red, the cat, the open door, Fix and the cheese objects. Story00A_Start then plays side-view
 * walks, and the end of each walk swaps in the front-view character. Every Update restarts stopped
 * idle animations and, once both characters have arrived, plays a random ambient sound every few
 * seconds. Clicks arrive by name from Scene05_Clicked, and Scene05_Addon forwards calls to the
 * fade, the next scene, WolfBigRoar and RoarScene.
 */
using UnityEngine;

public class Scene05 : MonoBehaviour
{
    [Header("Inspector Information")]
    public AnimIDs textAnimID;
    /// <summary>
    /// Seconds until the next ambient sound; starts at 5, but a sound fires only once RedStart and
    /// CatStart are both true.
    /// </summary>
    public float Countdown;
    public float QDelay;

    /// <summary>
    /// Apart from Gift's neighbours assigned elsewhere, these are looked up by object name in
    /// Start, which overrides any Inspector values.
    /// </summary>
    public GameObject SoundManager, Red, RedSide, Cat, CatSide, WolfBed, RedSmall, Cat2, Mom, Parchment2, Addon, DoorOpen, DoorClosed, Cheese, Gift, CheeseMouse;
    /// <summary>
    /// Story99 guards Story00A_Start, and Story00 to Story05 each guard one step method, so each of
    /// these steps runs at most once.
    /// </summary>
    public bool Story99, Story00, Story01, Story02, Story03, Story04, Story05, Story06;
    public bool CatRun;

    public bool EndScene;
    public bool NextScene;

    public bool MasterAnim = false;

    public bool Dark;
    /// <summary>
    /// WolfRoarScene switches Red's idle to Scared2. RedStart and CatStart record that each walk-in
    /// has already been swapped for the front-view object.
    /// </summary>
    public bool WolfRoarScene, RedStart, CatStart;

    public bool Hidden;

    public float WordIndex;

    public bool CheeseOnFloor, MouseHasCheese;

    // AUTO FIXED STORY

    public GameObject Fix;
    /// <summary>
    /// Latest time read from the AllSounds state; any value above 0.1 hides Fix.
    /// </summary>
    public float timePassed;
    public AnimationState state;

    // DO NOT INTERFERE BELOW THIS

    public string scene;
    public int sceneInt;

    public Texture2D fadeTexture;
    public float alpha = 0f;
    public int fadeSpeed;
    public int dir;
    public int fadeDir;

    /// <summary>
    /// Not looked up in Start, so it comes from the Inspector; Story00A_Start deactivates it.
    /// </summary>
    public GameObject doors;

    void Start() 
    {
         Countdown = 5;
         RedSmall = GameObject.Find("SMALL");
         Red = GameObject.Find("RED");
         Fix = GameObject.Find("BasketFix");
         RedSide = GameObject.Find("REDS");
         Cat = GameObject.Find("CAT");
         Mom = GameObject.Find("MOM");
         CatSide = GameObject.Find("CATS");
         Cat2 = GameObject.Find("CAT2");
         WolfBed = GameObject.Find("WOLFB");

         DoorClosed = GameObject.Find("DoorClosed");
         DoorOpen = GameObject.Find("DoorOpen");

         Addon = GameObject.Find("SceneManagerAddon");
         SoundManager = GameObject.Find("SoundScript");

         Parchment2 = GameObject.Find("parchment");

         Cheese = GameObject.Find("CheeseInt");
         Gift = GameObject.Find("gift");
         CheeseMouse = GameObject.Find("gift1");

         dir = 0;
         alpha = 0f;
         fadeSpeed = 1;
         fadeDir = -1;

         Hidden = false;

         Story00 = false;
         Story01 = false;
         Story02 = false;
         Story03 = false;
         Story04 = false;
         Story05 = false;
         Story06 = false;
         Story99 = false;
        
         RedStart = false;
         CatStart = false;

         CatRun = false;
         EndScene = false;
         NextScene = false;
         MasterAnim = false;

         Dark = false;

         WolfRoarScene = false;

         CheeseOnFloor = false;
         MouseHasCheese = false;
        
        // The clip path comes from Toolbox by ID; the clip is added to this Animation and set as
        // its default.
        string animPath = Singleton<Toolbox>.Instance.GetResourceAnimPath(textAnimID);
        AnimationClip textAnimClip = (AnimationClip)Resources.Load(animPath);
        animation.AddClip(textAnimClip, textAnimClip.name);
        animation.clip = textAnimClip;
    }

    void Update()
    {
        if (Singleton<Toolbox>.Instance.voiceOn)
        {
            Parchment2.GetComponent<parchment_anim>().WordIndex = (int)WordIndex;
        }

        // IMPORTANT STUFF TO DO
        if (Hidden == false)
        {
            // One-time start-up hide. Red and the cat are shown again when their walks end, and
            // Scene05_Cheese shows CheeseMouse.
            Hidden = true;
            Red.gameObject.SetActive(false);
            Cat.gameObject.SetActive(false);
            DoorOpen.gameObject.SetActive(false);

            Fix.gameObject.SetActive(false);

            Cheese.gameObject.SetActive(false);
            Gift.gameObject.SetActive(false);
            CheeseMouse.gameObject.SetActive(false);

        }

        // Fix is shown once PutawayBasket has run past 0.9 seconds.
        if (Red.animation["PutawayBasket"].time > 0.9f)
        {
            Fix.SetActive(true);
        }

        // This check runs after the show above, so when both conditions hold, Fix ends the frame
        // hidden.
        if (SoundManager.GetComponent<AllSounds>().state != null)
        {
            timePassed = SoundManager.GetComponent<AllSounds>().state.time;
            if (timePassed > 0.1f)
            {
                Fix.SetActive(false);
            }
        }

        // Once the side walk has run past its clip length, the side object is replaced by the
        // front-view Red, which starts in Idle, and the door is shown closed again. RedStart keeps
        // this from repeating.
        if (RedSide.animation["Walk04"].time > RedSide.animation["Walk04"].length && RedStart == false)
        {
            RedSide.gameObject.SetActive(false);
            Red.gameObject.SetActive(true);
            Red = GameObject.Find("RED");
            Red.animation.Play("Idle");
            RedStart = true;

            DoorOpen.gameObject.SetActive(false);
            DoorClosed.gameObject.SetActive(true);

        }

        // CatStart stays true, so when RoarScene later turns CatSide back on for its run, the cat
        // is not swapped back.
        if (CatSide.animation["Walk04"].time > CatSide.animation["Walk04"].length && CatStart == false)
        {
            CatSide.gameObject.SetActive(false);
            Cat.gameObject.SetActive(true);
            CatStart = true;
        }

        //IDLE STATES
        if (Red.animation.isPlaying == false)
        {
            // After RoarScene, Red's idle becomes Scared2 instead of Idle.
            if (!WolfRoarScene)
            {
                Red.animation.Play("Idle");
            }
            else if (WolfRoarScene)
            {
                Red.animation.Play("Scared2");
            }
        }

        if (RedSmall.animation.isPlaying == false)
        {
            RedSmall.animation.Play("Idle");
        }

        if (Cat.animation.isPlaying == false)
        {
            Cat.animation.Play("Idle");
        }

        if (Cat2.animation.isPlaying == false)
        {
            Cat2.animation.Play("Idle");
        }

        if (WolfBed.animation.isPlaying == false)
        {
            WolfBed.animation.Play("Idle");
        }

        if (Mom.animation.isPlaying == false)
        {
            Mom.animation.Play("Idle");
        }

        //SOUNDS
        Countdown -= Time.deltaTime;
        // Countdown keeps falling before both characters arrive, so a sound can fire on the very
        // first frame they are both in.
        if (Countdown <= 0 && CatStart && RedStart)
        {
            int MrSoundsmith;
            // The cast gives 0 to 4, one value per ambient sound.
            MrSoundsmith = (int)Random.Range(0, 4.9999f);
            if (MrSoundsmith == 0)
            {
                SoundManager.GetComponent<AllSounds>().Red_Ribbon();
            }
            if (MrSoundsmith == 1)
            {
                SoundManager.GetComponent<AllSounds>().Cat_Lick();
            }
            if (MrSoundsmith == 2)
            {
                SoundManager.GetComponent<AllSounds>().RedSmall_Head();
            }
            if (MrSoundsmith == 3)
            {
                SoundManager.GetComponent<AllSounds>().Cat_Yawn();
            }
            if (MrSoundsmith == 4)
            {
                SoundManager.GetComponent<AllSounds>().Red_Wave();
            }
            // Integer Range, so the wait is 3 or 4 seconds.
            Countdown = Random.Range(3, 5);

        }
    }
   

    /// <summary>
    /// Starts the walk-in: both side objects play Walk04, the door shows open, the walk and door
    /// sounds start, and doors is deactivated. A DOORS click calls this method, and Story99 makes
    /// repeat clicks do nothing.
    /// </summary>
    public void Story00A_Start()
    {
        if (Story99 == false)
        {
            Story99 = true;
            
            RedSide.animation.Play("Walk04");
            CatSide.animation.Play("Walk04");

            DoorOpen.gameObject.SetActive(true);
            DoorClosed.gameObject.SetActive(false);

            SoundManager.GetComponent<AllSounds>().sound_walk_house(0.2f);
            SoundManager.GetComponent<AllSounds>().sound_door_close(0.5f);
            SoundManager.GetComponent<AllSounds>().sound_door_open(0f);

            doors.active = false;
        }
    }

    /// <summary>
    /// The curious steps (00B, 02 and 04) hide Fix and play a curious sound; the roar steps (01, 03
    /// and 05) play the small roar.
    /// </summary>
    public void Story00B_FirstCurious()
    {
        if (Story00 == false)
        {
            Story00 = true;

            Fix.SetActive(false);

            SoundManager.GetComponent<AllSounds>().Red_CuriousOne();
        }
    }

    public void Story01_FirstRoar()
    {
        if (Story01 == false)
        {
            Story01 = true;
            SoundManager.GetComponent<AllSounds>().WolfBed_RoarSmall();
        }
    }

    public void Story02_SecondCurious()
    {
        if (Story02 == false)
        {
            Story02 = true;

            Fix.SetActive(false);


            SoundManager.GetComponent<AllSounds>().Red_CuriousOne();
        }
    }

    public void Story03_SecondRoar()
    {
        if (Story03 == false)
        {
            Story03 = true;
            SoundManager.GetComponent<AllSounds>().WolfBed_RoarSmall();
        }
    }

    public void Story04_ThirdCurious()
    {
        if (Story04 == false)
        {
            Story04 = true;

            Fix.SetActive(false);


            SoundManager.GetComponent<AllSounds>().Red_CuriousTwo();
        }
    }

    public void Story05_RoarBig()
    {
        if (Story05 == false)
        {
            Story05 = true;
            SoundManager.GetComponent<AllSounds>().WolfBed_RoarSmall();
            // Story05 also starts Scene05_Asset on the add-on object.
            Addon.animation.Play("Scene05_Asset");

            Fix.SetActive(false);
        }
    }

    /// <summary>
    /// For example, "05_scene" gives Substring(1, 1) = "5", then 6, then "06_scene".
    /// </summary>
    public void Story_Next_Scene()
    {
        if (NextScene == false)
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
        // dir is set to 1 by Scene05_Addon.FadeIn. Alpha then rises by the frame time on each call
        // and is clamped to 0..1.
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

    /// <summary>
    /// Only writes a log message.
    /// </summary>
    public void Parchment_Off()
    {
        Debug.Log("parchment sie zwija");
    }

    public void WolfBigRoar()
    {
        // A speed of 0.75 plays RoarBig at three-quarter pace, so a 2 s clip takes about 2.67 s.
        WolfBed.animation["RoarBig"].speed = 0.75f;
        WolfBed.animation.Play("RoarBig");
        SoundManager.GetComponent<AllSounds>().sound_wolf_roar_big(0f);
    }

    /// <summary>
    /// Sets the scared state, plays Red's Scared, and replaces the front-view cat with CatSide at a
    /// fixed position playing Run, together with Red's scared and basket sounds.
    /// </summary>
    public void RoarScene()
    {
        WolfRoarScene = true;
        Cat.gameObject.SetActive(false);
        CatSide.gameObject.SetActive(true);
        CatSide.transform.position = new Vector3(-0.323f, -1.4f, -0.2f);
        Red.animation.Play("Scared");
        CatSide.animation.Play("Run");

        SoundManager.GetComponent<AllSounds>().sound_red_scared(0f);
        SoundManager.GetComponent<AllSounds>().sound_red_basket(0.8f);

    }

    public void SomethingWasClicked(string Character)
    {
        if (Character == "CAT")
        {
            int MrSoundsmith;
            // Gives 0 or 1 with nearly equal chances.
            MrSoundsmith = (int)Random.Range(0, 1.9999f);
            if (MrSoundsmith == 0)
            {
                SoundManager.GetComponent<AllSounds>().Cat_Meow();
            }
            if (MrSoundsmith == 1)
            {
                SoundManager.GetComponent<AllSounds>().Cat_Scratch();
            }
        }
        // Red reacts only when none of the listed animations is playing. Fix is then hidden, and a
        // random value from 0 to 3 picks the sound.
        if (Character == "RED" &&
                   Red.animation.IsPlaying("StoryBasket") == false &&
                   Red.animation.IsPlaying("ShowBasket") == false && 
                   Red.animation.IsPlaying("TakeBasket") == false && 
                   Red.animation.IsPlaying("PutawayBasket") == false &&
                   Red.animation.IsPlaying("Jump") == false &&
                   Red.animation.IsPlaying("CuriousOne") == false &&
                   Red.animation.IsPlaying("CuriousTwo") == false &&
                   Red.animation.IsPlaying("Clap") == false &&
                   Red.animation.IsPlaying("Fondle") == false &&
                   Red.animation.IsPlaying("Pet") == false)
        {
            Fix.SetActive(false);

            int MrSoundsmith;
            MrSoundsmith = (int)Random.Range(0, 3.9999f);
            if (MrSoundsmith == 0)
            {
                SoundManager.GetComponent<AllSounds>().Red_Jump_House();
            }
            if (MrSoundsmith == 2)
            {
                SoundManager.GetComponent<AllSounds>().Red_CuriousOne();
            }
            if (MrSoundsmith == 3)
            {
                SoundManager.GetComponent<AllSounds>().Red_CuriousTwo();
            }
        }
        if (Character == "DOORS")
        {
            Story00A_Start();
        }
        if (Character == "BED")
        {
            SoundManager.GetComponent<AllSounds>().WolfBed_Cover();
        }
        if (Character == "WOLF")
        {
            SoundManager.GetComponent<AllSounds>().WolfBed_RoarSmall();
        }
        if (Character == "SMALL")
        {
            SoundManager.GetComponent<AllSounds>().RedSmall_Wave05();
        }
        if (Character == "MOM")
        {
            SoundManager.GetComponent<AllSounds>().Mom_Wave();
        }
        if (Character == "CAT2")
        {
            SoundManager.GetComponent<AllSounds>().Cat2_Tongue2();
        }
    }
}
