/*
 * Ends cake decoration when this button is tapped and moves the scene into the eating stage. On
 * press it disables every decoration item's collider, shrinks the UI buttons to zero and saves
 * their scales in UIButtonPositions, enables the cake bites and sets the eating stage. On release
 * it shows the closed cupboard door. When the undo button's shrink finishes, CameraTween moves and
 * zooms the main camera onto the cake and sets cameraScale. When the camera move ends,
 * ButtonsShowTween places and scales the buttons and panels by that factor, so CameraTween must
 * always run first.
 */
using UnityEngine;
using Holoville.HOTween;        //tweening library

/// <summary>
/// Ends the cake decoration state when user taps.
/// </summary>
public class EndDecoration : MonoBehaviour
{
	public GameObject DoorClosed;
	public GameObject DoorOpened;

    /// <summary>
    /// This is the orthographic size the camera zooms to for eating. It is divided by the old size
    /// to give cameraScale.
    /// </summary>
    public float newCameraOrtgraphicSize;

    private CakeManager cm;
    private UIButtonPositions uiBtnPos;

    /// <summary>
    /// Ratio of the new orthographic size to the old one, set in CameraTween. Zooming from 5 to 2.5
    /// gives 0.5. CakeByte also reads it to place and scale the reward.
    /// </summary>
    public float cameraScale;

	void Start ()
    {
        cm      = GameObject.Find("CakeManager").GetComponent<CakeManager>();
        uiBtnPos= GameObject.Find("UI_ButtonPos").GetComponent<UIButtonPositions>();
	}

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        //first, disable all decorated items. This is to make all items to non colliding
        //for the rest of the day
        GameObject [] decorationItems = GameObject.FindGameObjectsWithTag("DecorationItem");
        foreach(GameObject go in decorationItems)
        {
            // Decoration items without a 2D collider are skipped.
            if (go.collider2D != null)
                go.collider2D.enabled = false;
        }

        ButtonsHideTween();

        //set byte spot visible
        SetByteSpot();

        Toolbox.Instance.ReadSound(cm.startEatingSound, 0);
    }

    void OnMouseUp()
    {
        // The door swap waits for release, after the press has already started the UI and camera
        // transition.
        DoorClosed.SetActive(true);
        DoorOpened.SetActive(false);
        Toolbox.Instance.PlaySound(cm.g2_cupBoard_Close,0);
    }

    void ButtonsHideTween()
    {
        GameObject homeButton       =   GameObject.Find("UI_Home");
        GameObject restartButton    =   GameObject.Find("UI_Restart");
        GameObject contentsButton   =   GameObject.Find("UI_Contents");
        GameObject endDecButton     =   GameObject.Find("UI_EndDeco");
        GameObject restartDecButton =   GameObject.Find("UI_RestartDeco"); 
        GameObject undoButton       =   GameObject.Find("UI_Undo"); 
        Vector3 zeroScale = new Vector3(0f,0f,0f);

        //remenmer old scale
        uiBtnPos.homeScale            = homeButton.transform.localScale;           
        uiBtnPos.restartScale         = restartButton.transform.localScale;        
        uiBtnPos.sceneScale           = contentsButton.transform.localScale;       
        uiBtnPos.endDecoScale         = endDecButton.transform.localScale;     
        uiBtnPos.restartDecoScale     = restartDecButton.transform.localScale;
        uiBtnPos.undoScale            = undoButton.transform.localScale;

        // All six shrink tweens last 0.5 seconds and only the undo tween carries a callback, so
        // CameraTween starts once every button has shrunk.
        HOTween.To(homeButton.transform, 0.5f, "localScale" , zeroScale);
        HOTween.To(restartButton.transform, 0.5f, "localScale" , zeroScale);
        HOTween.To(contentsButton.transform, 0.5f, "localScale" , zeroScale);
        HOTween.To(endDecButton.transform, 0.5f, "localScale" , zeroScale);
        HOTween.To(restartDecButton.transform, 0.5f, "localScale" , zeroScale);

        //undo button finishes first
        HOTween.To(undoButton.transform, 0.5f, new TweenParms()
                   .Prop("localScale",zeroScale)
                   .OnComplete(CameraTween));

        //UI_Instruction
        GameObject uiInstruction = GameObject.Find("uiButtonInstruction");
        uiInstruction.GetComponent<InstructionButton>().Dismiss();
    }

    void ButtonsShowTween()
    {
        // Target positions come from marker objects named with a Pos suffix. The buttons' current
        // positions are stored in UIButtonPositions before they jump to those markers.
        GameObject homePos       =   GameObject.Find("UI_HomePos");
        GameObject restartPos    =   GameObject.Find("UI_RestartPos");
        GameObject contentsPos   =   GameObject.Find("UI_ScenePos");
        GameObject endDecPos     =   GameObject.Find("UI_EndDecoPos");
        GameObject restartDecPos =   GameObject.Find("UI_RestartDecoPos"); 
        GameObject undoPos       =   GameObject.Find("UI_UndoPos"); 
        GameObject homeButton    =   GameObject.Find("UI_Home");
        GameObject restartButton =   GameObject.Find("UI_Restart");
        GameObject contentsButton=   GameObject.Find("UI_Contents");
        GameObject photoButton   =   GameObject.Find("UI_Photo");
        GameObject restartDecButton =   GameObject.Find("UI_RestartDeco"); 

        //current pos to former position
        uiBtnPos.homePos         = homeButton.transform.position;           
        uiBtnPos.restartPos      = restartButton.transform.position;       
        uiBtnPos.scenePos        = contentsButton.transform.position;      
        uiBtnPos.restartDecoPos  = restartDecButton.transform.position;    

        homeButton.transform.position       =   homePos.transform.position;
        restartButton.transform.position    =   restartPos.transform.position;
        contentsButton.transform.position   =   contentsPos.transform.position;        
        restartDecButton.transform.position =   restartDecPos.transform.position;    


        
        // Buttons grow to cameraScale instead of full scale, so they keep their on-screen size
        // under the zoomed camera. With cameraScale 0.5 they end at half their world scale.
        Vector3 targetScale = new Vector3(cameraScale, cameraScale, cameraScale);
        HOTween.To(homeButton.transform, 0.5f, "localScale" , targetScale);
        HOTween.To(restartButton.transform, 0.5f, "localScale" , targetScale);
        HOTween.To(contentsButton.transform, 0.5f, "localScale" , targetScale);
        // The photo button becomes tappable here, as soon as it starts to grow.
        HOTween.To(photoButton.transform, 0.5f, "localScale" , targetScale); photoButton.collider2D.enabled = true;
        HOTween.To(restartDecButton.transform, 0.5f, "localScale" , targetScale);

        GameObject[] all = GameObject.FindGameObjectsWithTag("DecorationItem");
        foreach(GameObject go in all)
        {
            // Every object tagged DecorationItem must carry a DecorationSpot, or this line
            // dereferences null. Inedible items fade to fully transparent over one second.
            if (go.GetComponent<DecorationSpot>().inedible)
            {
                SpriteRenderer goSr = go.GetComponent<SpriteRenderer>();
                HOTween.To(goSr, 1, "color",new Color(1f,1f,1f,0f));
            }
        }

        //contents panel change
        GameObject contentsPanel = GameObject.Find("ContentsPanel");
        GameObject opSummonPanel = GameObject.Find("OptionPanelSummonPoint");
        GameObject cpSummonPoint = GameObject.Find("ContentsPanelSummonPos");
        // The contents summon marker takes the panel's old scale. The marker and the option panel
        // summon point swap positions. The panel itself is scaled by cameraScale.
        targetScale = contentsPanel.transform.localScale*cameraScale;
        Vector3 temp = cpSummonPoint.transform.position;
        cpSummonPoint.transform.localScale = contentsPanel.transform.localScale;
        cpSummonPoint.transform.position = opSummonPanel.transform.position;
        contentsPanel.transform.localScale = targetScale;
        opSummonPanel.transform.position = temp;
		//change contents instruction panel too
		GameObject instructionPanel = GameObject.Find("InstructionPanel");
		GameObject ipSummon = GameObject.Find("InstructionPanelPos");
		Vector3 ipScale = instructionPanel.transform.localScale;
		Vector3 ipPosition = instructionPanel.transform.position;
		// The instruction panel and its marker swap positions, and the marker keeps the panel's
		// old scale. spawnPoint is then refreshed from the inner panel's new position.
		instructionPanel.transform.position = ipSummon.transform.position;
		instructionPanel.transform.localScale *= cameraScale;
		ipSummon.transform.position = ipPosition;
		ipSummon.transform.localScale = ipScale;
		instructionPanel.GetComponent<InstructionPanel>().spawnPoint = 
			instructionPanel.GetComponent<InstructionPanel>().panel.transform.position;
		//and change instruction button position too
		GameObject uiButtonInstruction = GameObject.Find("uiButtonInstruction");
		uiButtonInstruction.GetComponent<InstructionButton>().Summon();

        //paywall
        GameObject payWall = GameObject.Find("PayWall");
        GameObject pwSummon = GameObject.Find("PayWallSummonPoint");
        GameObject pwSumPos = GameObject.Find("PayWallSummonPointPos");
        // The paywall gets the same marker swap as the contents panel. It reuses targetScale,
        // which is the contents panel's scale times cameraScale, not its own scale.
        temp = pwSumPos.transform.position;
        pwSumPos.transform.localScale = payWall.transform.localScale;
        pwSumPos.transform.position = pwSummon.transform.position;
        payWall.transform.localScale = targetScale;
        pwSummon.transform.position = temp;
    }

    void CameraTween()
    {
        //camera pos
        CakeHandler ch = GameObject.Find("FormsTable").GetComponentInChildren<CakeHandler>();		
		// The target keeps the camera's own z, so only x and y move onto the cake.
		Vector3 cakePos = new Vector3(ch.transform.position.x, ch.transform.position.y, Camera.main.transform.position.z);
		
		uiBtnPos.cameraPos                 = Camera.main.transform.position;
		TweenParms twp = new TweenParms().Prop("position", cakePos);
		twp = twp.OnComplete(ButtonsShowTween);
		
		// The old size must be saved here, before the zoom tween starts and before cameraScale is
		// computed from it below.
		uiBtnPos.cameraOrthographicSize   = Camera.main.orthographicSize;
		// Only the position tween has the completion callback. Both tweens last one second, so
		// ButtonsShowTween starts when the zoom also ends.
		HOTween.To(Camera.main.transform, 1.0f,twp);

        //resize camera
        HOTween.To(Camera.main, 1.0f, new TweenParms()
            .Prop("orthographicSize", newCameraOrtgraphicSize));

        // Computed right after the tweens start, using the saved size. A new size of 3 over an old
        // size of 6 gives 0.5. This is set a second before ButtonsShowTween reads it.
        cameraScale = newCameraOrtgraphicSize/uiBtnPos.cameraOrthographicSize;
    }

    void SetByteSpot()
    {
        //enable tapping all bytes
        CakeHandler ch = GameObject.Find("FormsTable").GetComponentInChildren<CakeHandler>();
        // The cake's own collider is turned off and every bite's collider is turned on, so taps
        // hit individual bites. CakeByte disables each bite's collider once that bite is tapped.
        ch.collider2D.enabled = false;

        foreach( CakeByte cb in ch.GetComponentsInChildren<CakeByte>())
        {
            cb.collider2D.enabled = true;
        }

        //dismiss menu manager
        MenuManager mm = GameObject.Find("MenuManager").GetComponent<MenuManager>();
        mm.DismissActiveMenu();

        // The Eating stage is what lets CakeByte play its eating sounds.
        cm.Stage = CakeStage.Eating;
        cm.decorationMode = DecorationMode.None;
    }
}
