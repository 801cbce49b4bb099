/*
 * Handles a click on one hidden object. If the clicked sprite matches the manager's ChosenSprite,
 * the object plays its animation, particles and sounds, then Update flies it to the hint while
 * spinning it. On arrival it destroys itself and calls the manager's objectFound. A click on any
 * other object is passed to the manager as a wrong click.
 */
using UnityEngine;

public class Game01_Object : MonoBehaviour 
{
	public GameObject Manager;
    private GameObject penaltyGO;

    /// <summary>
    /// World units per second, shared by every instance.
    /// </summary>
    private static float objectSpeed = 5.0f;

    private bool isMoving;

    public static SoundAsset foundSound1 = null;
    public static SoundAsset foundSound2 = null;

    /// <summary>
    /// Shared by every instance: the manager sets it while a penalty is active.
    /// </summary>
    public static bool isBlocked;
    private Vector3 rotAxis;
    private float rotAngle;


    void Start ()
	{
        // Replaces the inspector value with the object named "GameManager".
        Manager = GameObject.Find("GameManager");
        penaltyGO = null;
        isMoving = false;
        // Each object's Start clears the shared flag, not just its own state.
        isBlocked = false;
    }

    
	/// <summary>
	/// Reacts on release. isMoving stops a second click from restarting the flight of an object
	/// already found.
	/// </summary>
	void OnMouseUp ()
	{
        // zablokowany obiekt
        if (isBlocked || isMoving)
        {
            return;
        }


		if(transform.FindChild("Sprite").GetComponent<SpriteRenderer>().sprite == Manager.GetComponent<Game01_GameManager>().ChosenSprite)
		{
            isMoving = true;

            animation.Play();

            // rotation vector:
            Quaternion q = transform.rotation;
            float angle;
            Vector3 axis;
            q.ToAngleAxis(out angle, out axis);

            // Turning about the reversed axis undoes the current tilt. The extra 360 adds one full
            // turn on top, so a 30 degree tilt gives 390 degrees over the flight.
            rotAxis = axis * -1.0f;
            rotAngle = angle + 360.0f;


            // ?: mo¿e byc 360 lub 0 (omijam) - wykonam wtedy taki obrot.
            if (rotAngle == 360.0f)
            {
                rotAxis = Vector3.forward;
                if (Random.Range(0.0f, 2.0f) < 1.0f)
                {
                    rotAxis *= -1;      // czasem odw. zwrot osi
                }
            }


            Vector3 hintPos = Manager.GetComponent<Game01_GameManager>().gameHint.transform.position;


            // cz¹stki i dŸwiêki efektów:

            // prefab particle'a
            Object particlesRes = Resources.Load("SpriteParticles");
            // The particle prefab is loaded by name and spawned where the object was clicked.
            GameObject particles = Instantiate(particlesRes) as GameObject;
            particles.transform.position = transform.position;

            if (foundSound2 != null)
            {
                Singleton<Toolbox>.Instance.PlaySound(foundSound2, 0.0f);
            }

            // dzwiek efektu:
            if (foundSound1 != null)
            {
                Singleton<Toolbox>.Instance.PlaySound(foundSound1, 0.0f);
            }


        }
		else
		{
            // A wrong object counts toward the manager's ten-click penalty.
            Manager.GetComponent<Game01_GameManager>().customMouseDown();
		}
	}
	
	
	void Update ()
	{
		if(isMoving)
		{
            Vector3 hintPos = Manager.GetComponent<Game01_GameManager>().gameHint.transform.position;
			float distance = (hintPos - transform.position).magnitude;
            float step = objectSpeed * Time.deltaTime;

            // nowa pozycja
            Vector3 newPos = Vector3.MoveTowards(transform.position, hintPos, step);
            // The object takes the hint's depth at once, so the final equality check only waits on
            // X and Y.
            newPos.z = hintPos.z;
            transform.position = newPos;

            // nowy obrot
            float percentStep = step / distance;
            // The turn per frame is the remaining angle times step over remaining distance. This
            // keeps angle left proportional to distance left, spreading the turn over the flight.
            float stepAngle = rotAngle * percentStep;
            rotAngle -= stepAngle;

            Quaternion q = Quaternion.AngleAxis(stepAngle, rotAxis); // angle in degrees
            Quaternion qr = transform.rotation;
            qr *= q;
            transform.rotation = qr;


			// MoveTowards returns the target exactly once it is within one step, so the exact
			// comparison is reached. Destroy is deferred to the end of the frame, so objectFound
			// still runs.
			if(newPos == hintPos)
			{
				Destroy(gameObject);
				Manager.GetComponent<Game01_GameManager>().objectFound();
			}
		}
	}
}
