/*
 * Lets the player drag this object with the mouse while the mouse character has no cheese; on
 * release the object glides back to where it started. Once TakePosition is true, Update shows the
 * manager's CheeseMouse, plays Cheese on Object2, starts its sounds and deactivates this object,
 * so that step runs only once.
 */
using UnityEngine;

public class Scene05_Cheese : MonoBehaviour
{
    public GameObject Mouse, Object2, Manager;
    public Vector3 SpoonLocation, SpoonStartLocation;
    public bool GoBack, TakePosition;
    public float Speed;

    public GameObject SoundManager;

    void Start()
    {
        SoundManager = GameObject.Find("SoundScript");

        Mouse = GameObject.Find("MouseMAIN");
        Manager = GameObject.Find("SceneManager");

        TakePosition = false;

        // The start position is recorded once, and the return glide aims for it.
        SpoonStartLocation = transform.position;

        Speed = 7.5f;
    }

    void OnMouseDrag()
    {
        if (Mouse.GetComponent<Scene05_Mouse>().HasCheese == false && TakePosition == false && GoBack == false)
        {
            SpoonLocation = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A fixed depth keeps the dragged object in one plane, whatever z ScreenToWorldPoint
            // returns.
            SpoonLocation.z = -0.8f;
            transform.position = SpoonLocation;
            // Physics is on while dragging; Update switches it off during the glide back so it
            // does not fight MoveTowards.
            rigidbody2D.isKinematic = false;
        }
    }

    void OnMouseUp()
    {
        if (GoBack == false && TakePosition == false)
        {
            GoBack = true;
        }
    }

    void Update()
    {
        if (GoBack && TakePosition == false)
        {
            rigidbody2D.isKinematic = true;
            // At 7.5 units per second and 0.02 s per frame, each step covers 0.15 units.
            float Step = Speed * Time.deltaTime;

            transform.position = Vector3.MoveTowards(transform.position, SpoonStartLocation, Step);
        }

        // MoveTowards lands exactly on the target, so this equality check ends the glide and
        // allows dragging again.
        if (GoBack == true && transform.position == SpoonStartLocation)
        {
            GoBack = false;
        }

        if (TakePosition)
        {
            Manager.GetComponent<Scene05>().CheeseMouse.SetActive(true);
            
            Object2.animation.Play("Cheese");

            SoundManager.GetComponent<AllSounds>().sound_mouse_squeak(0);
            SoundManager.GetComponent<AllSounds>().sound_mouse_cheese(2.2f);
            SoundManager.GetComponent<AllSounds>().sound_mouse_cheese(2.8f);
            SoundManager.GetComponent<AllSounds>().sound_mouse_cheese(3.2f);
            SoundManager.GetComponent<AllSounds>().sound_mouse_cheese(3.8f);
            SoundManager.GetComponent<AllSounds>().sound_mouse_door_close(4.24f);
            SoundManager.GetComponent<AllSounds>().sound_mouse_door_open(2.6f);
            gameObject.SetActive(false);
        }
    }
}
