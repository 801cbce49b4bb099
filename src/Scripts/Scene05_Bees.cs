/*
 * Keeps the bees looping: whenever nothing is playing, Idle restarts with a small buzz. A click
 * during Idle plays Interactive with a big buzz, and Idle resumes after it ends.
 */
using UnityEngine;

public class Scene05_Bees : MonoBehaviour
{
    public float QDelay;
    // pojawia sie animacja

    public GameObject SoundManager;

    void Start()
    {
        SoundManager = GameObject.Find("SoundScript");

    }

    void Update()
    {
        if (animation.isPlaying == false)
        {

            animation.Play("Idle");
            SoundManager.GetComponent<AllSounds>().sound_bees_buzz_small2(0);
        }
    }

    void OnMouseUp()
    {
        if (animation.IsPlaying("Idle"))
        {
            //nastepnaAnimacja
            animation.Play("Interactive");
            SoundManager.GetComponent<AllSounds>().sound_bees_buzz_big(0);
        }
    }
}
