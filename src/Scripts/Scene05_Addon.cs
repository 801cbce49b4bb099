/*
 * Relays calls to the Scene05 component on the object named "SceneManager", which is found in
 * Start. FadeIn sets dir to 1 to start the fade; the other methods call the matching Scene05
 * methods.
 */
using UnityEngine;

public class Scene05_Addon : MonoBehaviour
{
    public GameObject Manager;

    void Start()
    {
        Manager = GameObject.Find("SceneManager");
    }

    public void FadeIn()
    {
        Manager.GetComponent<Scene05>().dir = 1;
    }

    public void ParchmentOff()
    {
        Manager.GetComponent<Scene05>().Parchment_Off();
    }

    public void NextScene()
    {
        Manager.GetComponent<Scene05>().Story_Next_Scene();
    }

    public void WolfBigRoar()
    {
        Manager.GetComponent<Scene05>().WolfBigRoar();
    }

    public void RoarScene()
    {
        Manager.GetComponent<Scene05>().RoarScene();
    }
}
