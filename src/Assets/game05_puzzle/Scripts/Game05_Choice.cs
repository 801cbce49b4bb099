using UnityEngine;

/// <summary>
/// A choice button of the puzzle menu: a picture (isPicture, value = picture index) or a size
/// (value rows by columns). A tap tells the PuzzleManager.
/// </summary>
public class Game05_Choice : MonoBehaviour
{
    public bool isPicture;
    public int value;
    public int columns;

    void OnMouseDown()
    {
        PuzzleManager pm = GameObject.Find("PuzzleManager").GetComponent<PuzzleManager>();
        if (isPicture)
        {
            pm.setSceneIndex(value);
        }
        else
        {
            pm.setPuzzleNumber(value, columns);
        }
    }
}
