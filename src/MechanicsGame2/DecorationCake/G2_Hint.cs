using UnityEngine;

public class Game01_Hint : MonoBehaviour
{
    public GameObject Manager;

    public SpriteRenderer hint1;
    public SpriteRenderer hint2;
    public SpriteRenderer hint3;
    public SpriteRenderer hint4;
    public SpriteRenderer hint5;

    public GameObject hintSprite;

    public Sprite stateBegin;
    public Sprite stateEnd;

    private SpriteRenderer[] hints;
    private int objectsLeft;

    public static SoundAsset circleSound = null;

    // Use this for initialization
    void Awake()
    {
        hints = new SpriteRenderer[5];

        hints[0] = hint1;
        hints[1] = hint2;
        hints[2] = hint3;
        hints[3] = hint4;
        hints[4] = hint5;

        objectsLeft = 5;
    }

    void Start()
    {
        restartHint();
    }


    public void objectFound()
    {
        if (objectsLeft > 0)
        {
            objectsLeft--;
            hints[objectsLeft].sprite = stateEnd;
            if (circleSound != null)
            {
                Singleton<Toolbox>.Instance.PlaySound(circleSound, 0.0f);
            }
        }
    }


    public void restartHint()
    {
        objectsLeft = 5;
        for (int i = 0; i < 5; i++)
        {
            hints[i].sprite = stateBegin;
        }
    }


    // schowanie spritu hinta (z tlem, animacja + dzwiek)
    public void hideHintSprite()
    {
        hintSprite.animation.Play("Game01_Hint_Hide");
    }


    // sprawdzenie czy animacja hinta jeszcze sie toczy (bo wylacza sie oddzielnie)
    public bool isAnimating()
    {
        return hintSprite.animation.isPlaying;
    }


    // przypisanie nowego spritu do hinta i odtworzenie animacji pokazania sie hinta (z tlem, animacja + dzwiek)
    public void setHintSprite(Sprite hintSpr)
    {
        hintSprite.GetComponent<SpriteRenderer>().sprite = hintSpr;
        hintSprite.animation.Play("Game01_Hint_Show");
    }

    // Event system: animation call
    public void ActivateRandomObjects ()
    {
        Manager.GetComponent<Game01_GameManager>().RandomObject();
    }
}
