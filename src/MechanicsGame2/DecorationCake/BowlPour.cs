/*
 * Drives one pourable product through the pouring stage. While the cake manager is unlocked, the
 * player drags it, and if it is released away from the form it glides back to its start. Once
 * TakePosition is set, it locks the manager and drifts above the form, where a click starts the
 * pour animation. Update polls these flags every frame, and setting Out sends it off screen,
 * destroys it and marks the cake as poured. Start looks up scene objects by name, so those names
 * must exist.
 */
using UnityEngine;

public class BowlPour : MonoBehaviour 
{
    public Vector3 ProductLocation;
    public Vector3 StartProductLocation;
    public Vector3 AboveBowlLocation;
    public Vector3 OutScreen;
    public bool Hidden;
    public bool GoBack;
    public bool TakePosition;
    public bool IsAboveBowl;
    public bool PendingAdding;
    public bool Out;
    public float Speed;

    private GameObject IO;
    private GameObject Manager;
    private GameObject Box;
    private GameObject Circle;
    private GameObject Diamond;
    private GameObject Heart;
    private GameObject Star;
    private GameObject Triangle;

    void Start()
    {    
        IO = GameObject.Find("InstructionPanel");

        Manager = GameObject.Find("CakeManager");
        AboveBowlLocation = GameObject.Find("AboveForm").transform.position;
        OutScreen = GameObject.Find("OutScreen").transform.position;

        Box = GameObject.Find("Box");
        Circle = GameObject.Find("Circle");
        Diamond = GameObject.Find("Diamond");
        Heart = GameObject.Find("Heart");
        Star = GameObject.Find("Star");
        Triangle = GameObject.Find("Triangle");

        GoBack = false;
        TakePosition = false;
        IsAboveBowl = false;
        Hidden = false;
        PendingAdding = false;
        Out = false;

        // Units per second for returning and leaving; the approach to the form uses a third of
        // this.
        Speed = 7.5f;

        // GoBack returns the product to where it sat when Start ran.
        StartProductLocation = transform.position;
    }

    void OnMouseDrag()
    {
        // Move current product pouring form
        if (Manager.GetComponent<CakeManager>().Stage == CakeStage.Pouring && Manager.GetComponent<CakeManager>().ProductLocked == false)
        {
            IO.GetComponent<InstructionPanel>().Dismiss();
            ProductLocation = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The fixed z replaces the depth that ScreenToWorldPoint derives from the camera.
            ProductLocation.z = -1.75f;
            transform.position = ProductLocation;
            // Physics acts on it only while it is dragged; each movement branch in Update sets it
            // back to kinematic.
            rigidbody2D.isKinematic = false;
        }

    }

    void OnMouseDown()
    {
        // Pour product in bowl form
        if (IsAboveBowl && Manager.GetComponent<CakeManager>().ProductLocked && !PendingAdding)
        {
            // Set before the clip starts so that later clicks cannot restart the pour.
            PendingAdding = true;
            animation.Stop();
            animation.Play("CakePour");
        }
    }


    void OnMouseUp()
    {
        // Return product to start position if product is no on form
        if (!TakePosition && Manager.GetComponent<CakeManager>().Stage == CakeStage.Pouring)
        {
            // Only sets the flag; Update moves the product, and it is cleared on arrival.
            GoBack = true;
        }
    }


    void PlayCakePourSound()
    {
        Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_cake_pour, 0.0f);
    }


    void PlayFillAnimation()
    {
        // Plays the fill clip on the form that matches the manager's shape; a shape with no case
        // plays nothing.
        switch (Manager.GetComponent<CakeManager>().Form)
        {
            case FormShape.Circle:
                Circle.animation.Play("CakePourCircle");
                break;
            case FormShape.Box:
                Box.animation.Play("CakePourBox");
                break;
            case FormShape.Triangle:
                Triangle.animation.Play("CakePourTriangle");
                break;
            case FormShape.Star:
                Star.animation.Play("CakePourStar");
                break;
            case FormShape.Heart:
                Heart.animation.Play("CakePourHeart");
                break;
            case FormShape.Diamond:
                Diamond.animation.Play("CakePourDiamond");
                break;
        }
    }


    void Update()
    {
        // Hide 
        if (Hidden == false)
        {
            // Runs on the first Update only. The product deactivates itself and stays hidden until
            // something calls SetActive(true).
            Hidden = true;
            gameObject.SetActive(false);
        }

        // Go back
        if (GoBack)
        {
            rigidbody2D.isKinematic = true;
            // Example: at Speed 7.5 and 60 fps the step is 0.125 units per frame. MoveTowards
            // lands exactly on the target once it is that close, so the equality check below can
            // succeed.
            float step = Speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, StartProductLocation, step);
        }

        // Start position
        if (GoBack && transform.position == StartProductLocation)
        {
            GoBack = false;
        }

        // Go above form
        if (TakePosition)
        {
            // Re-locked every frame while positioning. This blocks dragging in OnMouseDrag and
            // lets OnMouseDown start the pour.
            Manager.GetComponent<CakeManager>().ProductLocked = true;
            rigidbody2D.isKinematic = true;
            // A third of Speed, which is 2.5 units per second at the default.
            float step = (Speed * Time.deltaTime)/3;
            transform.position = Vector3.MoveTowards(transform.position, AboveBowlLocation, step);
        }

        // Product is above form
        if (TakePosition && transform.position == AboveBowlLocation && !IsAboveBowl)
        {
            // Called on every frame until IsAboveBowl becomes true.
            animation.Play("CakePourShow");
        }
        

        if (Out)
        {
            rigidbody2D.isKinematic = true;
            float step = Speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, OutScreen, step);
        }

        // Pouring animation finished
        if (Out && transform.position == OutScreen)
        {
            // Destroy only takes effect at the end of the frame, so the next line still notifies
            // the manager.
            Destroy(gameObject);
            Manager.GetComponent<CakeManager>().CakePoured = true;
        }
    }


    void OnPouringFinished()
    {
        Singleton<Toolbox>.Instance.ReadSound(Manager.GetComponent<CakeManager>().pouringFinishedSound, 0.0f);
    }
}
