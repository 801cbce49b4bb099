/*
 * Forwards a mouse release on this object to Scene04.SomethingWasClicked, passing the object's
 * name.
 */
using UnityEngine;

public class Scene04_Clicked : MonoBehaviour
{
    public GameObject Manager;
    public AudioClip Walk;

    void Awake()
    {
        Manager = GameObject.Find("SceneManager");
    }

    void OnMouseUp()
    {
        Manager.GetComponent<Scene04>().SomethingWasClicked(this.gameObject.name);
    }
}
