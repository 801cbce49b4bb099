/*
 * On mouse press this restart control undoes every decoration on the cake manager's stack, clears
 * the redo history and reloads the cake texture. If the cake is being eaten, it first moves the
 * scene back to decorating through a chain of tweens. The UI buttons shrink to zero, the end of
 * the undo button's shrink starts the camera move, and the end of the camera move scales the
 * buttons back and swaps several panels with their marker objects. Start must find the CakeManager
 * and UI_ButtonPos objects before any click, and releasing the mouse swaps the door objects and
 * plays a cupboard sound.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


public class RestartDecoration : MonoBehaviour {
	public GameObject DoorClosed;						// Reference to the closed door object
	public GameObject DoorOpened;						// Reference to the open door object
	public SoundAsset clickSound;					// Sound played when clicking
	private CakeManager cakeManager;				// Reference to the manager script for cake scene
	private UIButtonPositions uiBtnPos;				// Reference to the position settings script for UI Buttons

	void Start () {
		// Both lookups go by exact scene object name, so a renamed or missing object leaves Find
		// returning null and the GetComponent call throws.
		GameObject cakeManagerObject = GameObject.Find("CakeManager");
		cakeManager = cakeManagerObject.GetComponent<CakeManager>();

		GameObject uiButtonPos = GameObject.Find ("UI_ButtonPos");
		uiBtnPos = uiButtonPos.GetComponent<UIButtonPositions>();
	}
	
	
	void Update () {
	
	}
	
	
	void OnMouseDown () { // Restart cake button has been clicked
		if (clickSound != null) {
			Singleton<Toolbox>.Instance.PlaySound(clickSound, 0.0f);//secondsDelay
		}

		// Undo all decoration that has been done
		while(cakeManager.DecorationStack.Undo());

		// The loop above runs until Undo reports false, so the stage check sees the cake with
		// every decoration undone.
		if (cakeManager.Stage == CakeStage.Eating) {
			// If the player is eating the cake, go back to decoration
			SwitchToDecoStage();
		}

		// Clear the redo stack
		cakeManager.DecorationStack.ClearRedoStack();

		// Runs after the redo stack is cleared in both stages, so the texture reload always
		// follows a full undo.
		CakeHandler cake = GameObject.Find ("FormsTable").GetComponentInChildren<CakeHandler>();
		cake.ReloadCakeTexture();
	}

	void SwitchToDecoStage () { // Switch the cake game to the decoration stage
		// Revert to decoration mode
		CakeHandler cake = GameObject.Find ("FormsTable").GetComponentInChildren<CakeHandler>();
		// The cake collider is turned back on so it can receive decoration clicks again.
		cake.collider2D.enabled = true;

		// Bite pieces are hidden by turning off both their collider and their renderer, which
		// leaves the objects in place.
		CakeByte[] cakeBytes = cake.GetComponentsInChildren<CakeByte>();
		foreach(CakeByte cakeByte in cakeBytes) {
			cakeByte.collider2D.enabled = false;
			cakeByte.GetComponent<SpriteRenderer>().enabled = false;
		}

		GameObject[] decorationItems = GameObject.FindGameObjectsWithTag("DecorationItem");
		foreach(GameObject decoItem in decorationItems) {
			// Only tagged items that actually have a 2D collider are re-enabled; items without one
			// are skipped.
			if (decoItem.collider2D != null) {
				decoItem.collider2D.enabled = true;
			}
		}

		ButtonsHideTween ();
		
		// The stage fields change at once, while the button and camera tweens started above are
		// still running.
		cakeManager.Stage = CakeStage.Decorating;
		cakeManager.decorationMode = DecorationMode.None;
		cakeManager.spotItem = null;
	}

	void ButtonsHideTween () {
		// Tween the buttons to zero scale
		GameObject home = GameObject.Find ("UI_Home");
		GameObject restart = GameObject.Find ("UI_Restart");
		GameObject menu = GameObject.Find ("UI_Contents");
		GameObject endDeco = GameObject.Find ("UI_EndDeco");
		GameObject restartDeco = GameObject.Find ("UI_RestartDeco");
		GameObject undo = GameObject.Find ("UI_Undo");
		GameObject photo = GameObject.Find ("UI_Photo");

		// A zero scale vector makes each button shrink to nothing over 0.5 seconds.
		Vector3 move = new Vector3 (0,0,0 );

		HOTween.To(home.transform,.5f,"localScale",move);
		HOTween.To(restart.transform,.5f,"localScale",move);
		HOTween.To(menu.transform,.5f,"localScale",move);
		HOTween.To(photo.transform,.5f,"localScale",move);
		// The photo button's collider is turned off here, and ButtonsShowTween does not scale or
		// re-enable this button.
		photo.collider2D.enabled=false;
		HOTween.To(endDeco.transform,.5f,"localScale",move);
		HOTween.To(restartDeco.transform,.5f,"localScale",move);
		// Only the undo button's tween carries an OnComplete callback, so CameraTween starts once,
		// after the shared 0.5 second shrink.
		TweenParms downParms = new TweenParms().Prop ("localScale",move);
		downParms = downParms.OnComplete(CameraTween);
		HOTween.To(undo.transform,.5f,downParms);

		GameObject instructionButton = GameObject.Find ("uiButtonInstruction");
		instructionButton.GetComponent<InstructionButton>().Dismiss();
	}

	void CameraTween () {
		Vector3 move = uiBtnPos.cameraPos;
		TweenParms moveToCakeParms = new TweenParms().Prop ("position",move);

		// Call ButtonsShowTween() after this tween is complete
		moveToCakeParms = moveToCakeParms.OnComplete(ButtonsShowTween);
		// The camera moves for one second, and ButtonsShowTween runs only when this position tween
		// completes.
		HOTween.To (Camera.main.transform, 1, moveToCakeParms);

		// The orthographic size tweens over the same second but has no callback of its own.
		HOTween.To (Camera.main, 1, "orthographicSize", uiBtnPos.cameraOrthographicSize);
	}

	void ButtonsShowTween () { // Called after the camera tween has been completed
		GameObject home = GameObject.Find ("UI_Home");
		GameObject restart = GameObject.Find ("UI_Restart");
		GameObject menu = GameObject.Find ("UI_Contents");
		GameObject endDeco = GameObject.Find ("UI_EndDeco");
		GameObject restartDeco = GameObject.Find ("UI_RestartDeco");
		GameObject undo = GameObject.Find ("UI_Undo");

		// Positions are set instantly while the buttons are still at zero scale, so the scale
		// tweens below make them grow in place.
		home.transform.position = uiBtnPos.homePos;
		restart.transform.position = uiBtnPos.restartPos;
		menu.transform.position = uiBtnPos.scenePos;
		restartDeco.transform.position = uiBtnPos.restartDecoPos;

		HOTween.To(home.transform,.5f,"localScale",uiBtnPos.homeScale);
		HOTween.To(restart.transform,.5f,"localScale",uiBtnPos.restartScale);
		HOTween.To(menu.transform,.5f,"localScale",uiBtnPos.sceneScale);
		HOTween.To(endDeco.transform,.5f,"localScale",uiBtnPos.endDecoScale);
		HOTween.To(undo.transform,.5f,"localScale",uiBtnPos.undoScale);
		HOTween.To(restartDeco.transform,.5f,"localScale",uiBtnPos.restartDecoScale);

		GameObject panel = GameObject.Find ("ContentsPanel");
		GameObject spawnPoint = GameObject.Find ("OptionPanelSummonPoint");
		GameObject showingPos = GameObject.Find ("ContentsPanelSummonPos");
		// The spawn point and the showing marker trade positions through originalPos, and the
		// panel takes the marker's scale.
		Vector3 originalPos = spawnPoint.transform.position;
		panel.transform.localScale =  showingPos.transform.localScale;
		spawnPoint.transform.position = showingPos.transform.position;
		showingPos.transform.position = originalPos;

		GameObject instructionPanel = GameObject.Find ("InstructionPanel");
		GameObject ipPos = GameObject.Find ("InstructionPanelPos");
		Vector3 ipScale = instructionPanel.transform.localScale;
		Vector3 ipPosition = instructionPanel.transform.position;
		instructionPanel.transform.position = ipPos.transform.position;
		instructionPanel.GetComponent<InstructionPanel> ().spawnPoint = instructionPanel.GetComponent<InstructionPanel> ().panel.transform.position;
		instructionPanel.transform.localScale = ipPos.transform.localScale;
		// The marker receives the panel's old position and scale, so the panel and the marker
		// trade places.
		ipPos.transform.position = ipPosition;
		ipPos.transform.localScale = ipScale;
		
		GameObject instructionButton = GameObject.Find ("uiButtonInstruction");
		// The instruction button is summoned only after the panels have been moved.
		instructionButton.GetComponent<InstructionButton>().Summon();

		GameObject payWall = GameObject.Find ("PayWall");
		GameObject payWallPoint = GameObject.Find ("PayWallSummonPoint");
		GameObject payWallPos = GameObject.Find ("PayWallSummonPointPos");		
		// originalPos is reused here to swap the pay wall summon point with its marker, in the
		// same way as the contents panel.
		originalPos = payWallPoint.transform.position;
		payWall.transform.localScale =  payWallPos.transform.localScale;
		payWallPoint.transform.position = payWallPos.transform.position;
		payWallPos.transform.position = originalPos;
	}
	
	void OnMouseUp () {
		// The door swap and cupboard sound happen on every release, in any stage.
		DoorClosed.SetActive(false);
		DoorOpened.SetActive(true);
		Singleton<Toolbox>.Instance.PlaySound(cakeManager.g2_cupBoard_Close, 0.0f);//secondsDelay

	}
}
