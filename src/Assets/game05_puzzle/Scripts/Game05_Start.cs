using UnityEngine;

/// <summary>
/// The puzzle's start button ("UI_Start"): idle until a picture and a size are chosen
/// (PuzzleManager calls setActive); a tap then starts the puzzle and hides the choice menu.
/// </summary>
public class Game05_Start : MonoBehaviour
{
    public GameObject menu;     // the choice buttons, hidden once the puzzle starts

    private bool active = false;

    public void setActive()
    {
        active = true;
    }

    void OnMouseDown()
    {
        if (!active)
        {
            return;
        }
        GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>().StartPuzzle();
        if (menu != null)
        {
            menu.SetActive(false);
        }
        gameObject.SetActive(false);
    }
}
