/*
 * Sends two objects away when this object is clicked and brings them back after a random delay,
 * playing random animation clips throughout. A click moves both objects to positions tracked from
 * two marker objects and plays an away clip on each. Update counts the delay down only while the
 * objects are away, then restores their start positions and plays a back clip. Whenever an object
 * has no clip playing, Update starts a random idle clip, so idles resume after each away or back
 * clip ends.
 */
using UnityEngine;

public class Scene04_Butterflies : MonoBehaviour
{
    public Vector3 StartLocation1, StartLocation2, ActualLocation1, ActualLocation2;
    public GameObject Object1, Object2, ActualLocationObject1, ActualLocationObject2;

    /// <summary>
    /// Seconds left before the objects return; it ticks down only while IsAway is true.
    /// </summary>
    public float Countdown;
    public bool IsAway;

    void Start()
    {
        StartLocation1 = Object1.transform.position;
        StartLocation2 = Object2.transform.position;
        IsAway = false;

        // Random.Range with int arguments excludes the maximum, so this gives 4 or 5 seconds,
        // never 6.
        Countdown = Random.Range(4, 6);
    }

    void OnMouseUp()
    {
        // These are the positions copied in the last Update. Clicking again while away replays the
        // away clips but does not reset Countdown, so the return is still timed from the first
        // click.
        Object1.transform.position = ActualLocation1;
        Object2.transform.position = ActualLocation2;

        int choice;

        // A float from 0 to 2.9999 is truncated to an int, giving 0, 1 or 2; for example, 2.9999
        // becomes 2, so there is no fourth case.
        choice = (int)Random.Range(0, 2.9999f);
        if (choice == 0)
        {
            Object1.animation.Play("Away1");
        }
        else if (choice == 1)
        {
            Object1.animation.Play("Away2");
        }
        else if (choice == 2)
        {
            Object1.animation.Play("Away3");
        }

        choice = (int)Random.Range(0, 2.9999f);
        if (choice == 0)
        {
            Object2.animation.Play("Away1");
        }
        else if (choice == 1)
        {
            Object2.animation.Play("Away2");
        }
        else if (choice == 2)
        {
            Object2.animation.Play("Away3");
        }

        IsAway = true;
    }

    void Update()
    {
        // These are copied every frame so that OnMouseUp, which Unity calls for clicks on this
        // object's collider, sees the current marker positions.
        ActualLocation1 = ActualLocationObject1.transform.position;
        ActualLocation2 = ActualLocationObject2.transform.position;

        if (IsAway)
        {
            Countdown -= Time.deltaTime;
        }

        if (Object1.animation.isPlaying == false)
        {
            int choice;
            choice = (int)Random.Range(0, 2.9999f);
            if (choice == 0)
            {
                Object1.animation.Play("Idle1");
            }
            else if (choice == 1)
            {
                Object1.animation.Play("Idle2");
            }
            else if (choice == 2)
            {
                Object1.animation.Play("Idle3");
            }
        }

        if (Object2.animation.isPlaying == false)
        {
            int choice;
            choice = (int)Random.Range(0, 2.9999f);
            if (choice == 0)
            {
                Object2.animation.Play("Idle1");
            }
            else if (choice == 1)
            {
                Object2.animation.Play("Idle2");
            }
            else if (choice == 2)
            {
                Object2.animation.Play("Idle3");
            }
        }

        // This is reached only after a click, because Countdown is frozen while the objects are
        // home. Resetting Countdown and IsAway here makes the return happen once per trip.
        if (Countdown <= 0)
        {
            Object1.transform.position = StartLocation1;
            Object2.transform.position = StartLocation2;

            int choice;
            choice = (int)Random.Range(0, 2.9999f);
            if (choice == 0)
            {
                Object1.animation.Play("Back1");
            }
            else if (choice == 1)
            {
                Object1.animation.Play("Back2");
            }
            else if (choice == 2)
            {
                Object1.animation.Play("Back3");
            }

            choice = (int)Random.Range(0, 2.9999f);
            if (choice == 0)
            {
                Object2.animation.Play("Back1");
            }
            else if (choice == 1)
            {
                Object2.animation.Play("Back2");
            }
            else if (choice == 2)
            {
                Object2.animation.Play("Back3");
            }

            IsAway = false;

            Countdown = Random.Range(4, 6);
        }
    }
}
