using UnityEngine;

/// <summary>
/// One bite of the cake; every CakeByte under the same parent is a bite that can be tapped once.
/// </summary>
public class CakeByte : MonoBehaviour {

    private bool cakeEaten;
    private float cakeEatenTime;
    private CakeManager cakeManager;

    // Use this for initialization
    void Start () 
    {
        cakeManager = GameObject.Find("CakeManager").GetComponent<CakeManager>();
    }
    
    // Update is called once per frame
    void Update () 
    {
        //reload the scene on tap some seconds after the cake is eaten
        if(Input.GetMouseButtonDown(0) && cakeEaten && Mathf.Abs(cakeEatenTime - Time.time) > 3f)
            Application.LoadLevel(Application.loadedLevelName);
    }

    void OnMouseDown()
    {
        //show the bite and disable further tapping
        GetComponent<SpriteRenderer>().enabled = true;
        // A disabled collider is what marks this bite as eaten for IsCakeEaten.
        collider2D.enabled = false;

        //play a random eating sound
        if(cakeManager.Stage == CakeStage.Eating)
        {
            // Casting truncates 0 to 2.999 down to 0, 1 or 2, so the sound array needs at least
            // three clips.
            int soundIndex = (int)Random.Range(0f, 2.999f);
            Toolbox.Instance.PlaySound(cakeManager.g2_game02_cake_eat[soundIndex], 0);
        }

        if(IsCakeEaten())
            OnCakeEaten();
    }

    //the cake is eaten when no bite can be tapped any more
    bool IsCakeEaten()
    {
        foreach(CakeByte cb in transform.parent.GetComponentsInChildren<CakeByte>())
        {
            if(cb.collider2D.enabled)
                return false;
        }
        return true;
    }

    void OnCakeEaten()
    {
        cakeEaten = true;
        cakeEatenTime = Time.time;

        //load prefab of reward
        Object rewardPrefab = Resources.Load("RewardTest");
        GameObject goReward = Instantiate(rewardPrefab) as GameObject;

        //place it relative to the screen center, scaled like the camera
        Vector3 screenCenter = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width / 2f, Screen.height / 2f));
        Vector3 pos = goReward.transform.position;
        float cameraScale = GameObject.Find("UI_EndDeco").GetComponent<EndDecoration>().cameraScale;
        // The prefab's own position is an offset from the center, e.g. offset x 2 at scale 0.5
        // lands 1 unit right of center.
        pos.x = screenCenter.x + goReward.transform.position.x * cameraScale;
        pos.y = screenCenter.y + goReward.transform.position.y * cameraScale;
        pos.z = -0.6f;
        Vector3 scale = new Vector3(cameraScale, cameraScale, 1f);

        goReward.transform.position = pos;
        goReward.transform.localScale = scale;
    }
}
