/*
 * Forwards a mouse release to Scene05.SomethingWasClicked with this object's name. Manager is
 * found in Awake, before any Start runs.
 */
using UnityEngine;

public class Scene05_Clicked : MonoBehaviour
{
    public GameObject Manager;
    public AudioClip Walk;

    public GameObject SoundManager;

    void Start()
    {
        SoundManager = GameObject.Find("SoundScript");
    }

    void Awake()
    {
        Manager = GameObject.Find("SceneManager");
    }

    void OnMouseUp()
    {
        Manager.GetComponent<Scene05>().SomethingWasClicked(this.gameObject.name);
    }
}
