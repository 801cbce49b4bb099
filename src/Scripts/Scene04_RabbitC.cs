/*
 * Keeps an assigned object looping Idle and, every few seconds while it is in Idle, plays its
 * Random animation with a sound. A click picks one of three jump animations, each with its own
 * sound calls, unless a jump is already playing.
 */
using UnityEngine;

public class Scene04_RabbitC : MonoBehaviour {
	//pojawia sie animacja

    public float QDelay;
    public float Countdown;
    /// <summary>
    /// Not looked up in Start, so it must be set in the Inspector.
    /// </summary>
    public GameObject Object;

    public GameObject SoundManager;

    void Start()
    {
        SoundManager = GameObject.Find("SoundScript");

        // Integer Range, so the first wait is 6 to 14 seconds.
        Countdown = Random.Range(6, 15);
    }

	void Update () 
	{
        if (Object.animation.isPlaying == false)
        {
            Object.animation.Play("Idle");
        }

        Countdown -= Time.deltaTime;
        // If Idle is not playing when the timer runs out, Countdown keeps falling below zero, and
        // Random plays as soon as Idle resumes.
        if (Countdown <= 0 && Object.animation.IsPlaying("Idle"))
        {
            SoundManager.GetComponent<AllSounds>().sound_cat_tongue(0);
            Object.animation.Play("Random");
            // Later waits are 4 to 7 seconds.
            Countdown = Random.Range(4, 8);
        }
	}

    void OnMouseUp()
    {
        if (!Object.animation.IsPlaying("Jump1") && !Object.animation.IsPlaying("Jump2") && !Object.animation.IsPlaying("Jump3"))
        {
            int MrSoundsmith;
            // Casting a float up to 2.9999 gives 0, 1 or 2, one value per jump.
            MrSoundsmith = (int)Random.Range(0, 2.9999f);

            if (MrSoundsmith == 0)
            {
                SoundManager.GetComponent<AllSounds>().sound_snowman_carrot(-1.7f);
                SoundManager.GetComponent<AllSounds>().sound_red_land_forest(-1);
                SoundManager.GetComponent<AllSounds>().sound_snowman_carrot(-0f);
                SoundManager.GetComponent<AllSounds>().sound_red_land_forest(1.5f);
                Object.animation.Play("Jump1");
            }
            else if (MrSoundsmith == 1)
            {
                Object.animation.Play("Jump2");
                SoundManager.GetComponent<AllSounds>().sound_rabbit_salto1(0);
            }
            else if (MrSoundsmith == 2)
            {
                Object.animation.Play("Jump3");
                SoundManager.GetComponent<AllSounds>().sound_owl_fall(-0.15f);
                SoundManager.GetComponent<AllSounds>().sound_cat_tongue(1.52f);
                SoundManager.GetComponent<AllSounds>().sound_red_land_forest(0.25f);
                SoundManager.GetComponent<AllSounds>().sound_red_land_forest(0.85f);
                SoundManager.GetComponent<AllSounds>().sound_red_land_forest(1.05f);
                
            }
        }
    }
}
