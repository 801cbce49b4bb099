using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class InstructionPanel : MonoBehaviour
{
	public InstructionSet instruction;
	public EaseType easeType;
	[Range(0.0f, 1.0f)]
	public float animLength;
	public EaseType buttonEaseType;
	[Range(0.0f, 1.0f)]
	public float buttonAnimLength;

	public Dictionary<LanguageIDs, GameObject> gameCounters = new Dictionary<LanguageIDs, GameObject> ();

	GameObject summonPointObject;
	public Vector3 spawnPoint;

	Tweener currentTween;

	public bool isActive = false;
	bool summonAfterDismiss = false;

	public GameObject BlackScreen;
	public GameObject panel;
	public GameObject buttonInstruction;
	public Sprite[] NumberSprites;

	public bool StartupSummon = false;

	public bool noLecturer = false;

	static bool mBlocked = false;

	void Start()
	{
		// Static and shared by every panel. It is set before Summon so control is already blocked
		// while the startup tween runs, before OnSummonComplete sets it again.
		mBlocked = StartupSummon;

		panel = GameObject.Find ("panel-clear");
		summonPointObject = GameObject.Find ("InstructionSummonPoint");
		BlackScreen = GameObject.Find ("BlackScreen");

		if (panel)
		{
			// This is the panel's scene position at startup. Dismiss tweens the panel back to it.
			spawnPoint = panel.transform.position;
		}

		isActive = false;


		ApplyInstructionSet();

		if (StartupSummon)
			Summon ();
		else
			BlackScreen.SetActive (false);

	}

	/// <summary>
	/// Static function to determined whether the instruction is blocking control.
	/// </summary>
	/// <returns><c>true</c> if this instance is blocked; otherwise, <c>false</c>.</returns>
	static public bool isBlocked()
	{
		return mBlocked;
	}

	/// <summary>
	/// Sets the instruction.
	/// </summary>
	/// <param name="set">Set.</param>
	public void SetInstruction(InstructionSet set)
	{
		// Dismiss always pauses the audio. When the panel is shown, it starts the exit tween, and
		// OnDismissComplete applies the new set and summons it again.
		Dismiss();

		if (set == null) return;

		instruction = set;
		if (!isActive)
		{
			ApplyInstructionSet();
			Summon();
			return;
		}
		summonAfterDismiss = true;
	}

	/// <summary>
	/// Applies the instruction set.
	/// </summary>
	void ApplyInstructionSet()
	{
		// get the text component, set the string ID
		TextMesh textMesh = GetComponentInChildren<TextMesh>();

		// load the resource string based on the string ID
		if (textMesh != null)
		{
			// instruction must be set before this runs, including at Start.
			textMesh.text = Singleton<Toolbox>.Instance.GetResourceString(instruction.stringID);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Reads the instruction out loud.
	/// @param 		play 	play or pause the instruction audio
	/// </summary>
	public void ReadInstruction(bool play)
	{

		if (play)
		{
			if (!noLecturer)
				Singleton<Toolbox>.Instance.ReadSound(instruction.soundID, 0);
		}
		else
		{
			Singleton<Toolbox>.Instance.PauseRead();
		}
	}

	/// <summary>
	/// Raises the summon event.
	/// </summary>
	void OnSummonComplete()
	{
		isActive = true;
		ReadInstruction(true);
		currentTween = null;

		// block control

		mBlocked = true;

		// search for player and disable physics collisions
		GameObject player = GameObject.Find ("player");
		if (player != null)
		{
			player.GetComponent<BoxCollider2D>().enabled = false;
			player.GetComponent<PolygonCollider2D>().enabled = false;
		}

	}

	/// <summary>
	/// Raises the dismiss event.
	/// </summary>
	void OnDismissComplete()
	{
		BlackScreen.SetActive (false);
		// This must be cleared before Summon below, which returns early while isActive is true.
		isActive = false;
		ApplyInstructionSet();

		if (summonAfterDismiss)
		{
			Summon();
			summonAfterDismiss = false;
		}
		currentTween = null;

		// unblock control

		mBlocked = false;

		// search for player and enable physics collisions
		GameObject player = GameObject.Find ("player");
		if (player != null)
		{
			player.GetComponent<BoxCollider2D>().enabled = true;
			player.GetComponent<PolygonCollider2D>().enabled = true;
		}

	}

	/// <summary>
	/// Summon this instance. Moves to the center of the screen.
	/// </summary>
	public void Summon()
	{
		if (isActive) return;

		BlackScreen.SetActive (true);
		BlackScreen.animation ["BlackScreen"].speed = 1;
		BlackScreen.animation.Play ("BlackScreen");

		if (panel == null)
		{
			// Without a panel, OnSummonComplete never runs, so no audio is read and mBlocked is
			// not set here.
			isActive = true;
			return;
		}
		currentTween = HOTween.To (
			panel.transform, 
			animLength, 
			new TweenParms().Prop("position", summonPointObject.transform.position).Ease(easeType).OnComplete (OnSummonComplete) 
		);

		// The button and the panel are shown alternately. Summoning the panel hides the button,
		// and Dismiss below brings it back.
		buttonInstruction.GetComponent<InstructionButton>().Dismiss();
	}	

	/// <summary>
	/// Dismiss this instance. That is, move back off screen to its spawn point.
	/// </summary>
	public void Dismiss()
	{
		ReadInstruction(false);

		if (!isActive) return;

		// play black screen animation in reverse
		BlackScreen.animation ["BlackScreen"].speed = -1;
		// When played in reverse, the clip must start at its end. Started from time zero, it would
		// finish at once.
		BlackScreen.animation ["BlackScreen"].time = BlackScreen.animation ["BlackScreen"].length;
		BlackScreen.animation.Play ("BlackScreen");

		if (panel == null)
		{
			// Without a panel, a tween to the current position moves nothing. It only delays
			// OnDismissComplete by animLength.
			currentTween = HOTween.To (
				transform,
				animLength, 
				new TweenParms().Prop("position", transform.position).OnComplete (OnDismissComplete));
			return;
		}

		currentTween = HOTween.To (
			panel.transform, 
			animLength, 
			new TweenParms().Prop("position", spawnPoint).Ease(easeType).OnComplete (OnDismissComplete) 
		);

		buttonInstruction.GetComponent<InstructionButton>().Summon();

		//deactivate the lumberjack
		GameObject lumb = GameObject.Find("lumberjack");
		if(lumb != null)
			lumb.SetActive(false);
	}

	void OnMouseUp () { if (isActive) Dismiss (); }

}
