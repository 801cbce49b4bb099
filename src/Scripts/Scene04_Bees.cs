/*
 * Alternates two bee groups. After 10 seconds Bees2 plays Fly, next time Bees1 does, and so on.
 * Each flight comes with the same buzz, and the next wait is 12, 13 or 14 seconds from the integer
 * Random.Range.
 */
using UnityEngine;

public class Scene04_Bees : MonoBehaviour
{
    public GameObject Bees1, Bees2;
    public float Countdown;
    public bool Bees;
    public GameObject SoundManager;

    void Start()
    {
        SoundManager = GameObject.Find("SoundScript");

        Bees1 = GameObject.Find("Bees1");
        Bees2 = GameObject.Find("Bees2");

        Countdown = 10;
        Bees = false;
    }

    void Update()
    {
        Countdown -= Time.deltaTime;
        if (Countdown <= 0)
        {
            if (Bees == false)
            {
                SoundManager.GetComponent<AllSounds>().sound_bees_buzz_small(1.5f);
                Bees2.animation.Play("Fly");
                Bees = true;
            }
            else if (Bees == true)
            {
                SoundManager.GetComponent<AllSounds>().sound_bees_buzz_small(1.5f);
                Bees1.animation.Play("Fly");
                Bees = false;
            }
            Countdown = Random.Range(12, 15);
        }
    }
}
