/*
 * Runs one draggable trash item in a sorting minigame: while dragged it follows the mouse, and on
 * release its TrashType is compared with WhatTrashcan. A match plays that bin's sound and sets
 * GoTrashcan, so Update glides the item to TrashcanPositionA, then down to TrashcanPositionB,
 * destroys it and decrements the game manager's TrashNumber. A mismatch shows the matching "Not"
 * text, reads a sound and sets GoBack, so Update slides the item back to StartTrashLocation.
 */
using UnityEngine;

public class Game06_Trash : MonoBehaviour
{
	public GameObject TrashManager;
	public Vector3 TrashLocation;
	public Vector3 StartTrashLocation;
	public Vector3 TrashcanPositionA;
	public Vector3 TrashcanPositionB;
	public float Speed;
	public bool GoBack;
	public bool GoTrashcan;
	public bool GoTrashcanDown;
	public int TrashType;
	public int WhatTrashcan;

	public GUIText NotPaper;
	public GUIText NotPlastic;
	public GUIText NotGlass;
	public GUIText NotTrash;

	public static SoundAsset soundGlass;
	public static SoundAsset soundPaper;
	public static SoundAsset soundPlastic;
	public static SoundAsset soundWrongTrashCan;
	public static SoundAsset soundGoBack;

	void Start ()
	{
		GoBack = false;
		GoTrashcan = false;
		GoTrashcanDown = false;
		WhatTrashcan = 0;
		Speed = 7.5f;
		// Captured once, so GoBack always returns the item to where it started.
		StartTrashLocation = transform.position;
		
		NotPaper = GameObject.Find("GUI_NotPaper").guiText;
		NotPlastic = GameObject.Find("GUI_NotPlastic").guiText;
		NotGlass = GameObject.Find("GUI_NotGlass").guiText;
		NotTrash = GameObject.Find("GUI_NotTrash").guiText;
		
		TrashManager = GameObject.Find("GameManager");
	}
	
	void OnMouseDrag()
	{
		// Items with TrashType 4 can never be dragged, and a returning item ignores drags until it
		// is home.
		if(!GoBack && TrashType != 4)
		{
			TrashLocation = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// z is forced to -1 rather than taken from the camera conversion, keeping the item at
			// a fixed depth.
			TrashLocation.z = -1;
			transform.position = TrashLocation;
			rigidbody2D.isKinematic = false;
		}
	}
	
	void OnMouseUp()
	{
		if(TrashType != 4 && !GoBack)
		{
			// Bins 1, 2 and 3 also choose the sound on a match and the message on a mismatch.
			if(WhatTrashcan == TrashType)
			{
				GoTrashcan = true;
				if(WhatTrashcan == 1)
				{
					Singleton<Toolbox>.Instance.PlaySound(soundPaper);
				}else if(WhatTrashcan == 2)
				{
					Singleton<Toolbox>.Instance.PlaySound(soundPlastic);
				}else if(WhatTrashcan == 3)
				{
					Singleton<Toolbox>.Instance.PlaySound(soundGlass);
				}
			}else if (WhatTrashcan != 0 && TrashType == 4)
			{
				NotTrash.enabled = true;
				GoBack = true;
				Singleton<Toolbox>.Instance.ReadSound(SoundIDs.minigame6_trash);
			}else if(WhatTrashcan == 1)
			{
				NotPaper.enabled = true;
				GoBack = true;
				Singleton<Toolbox>.Instance.ReadSound(SoundIDs.minigame6_paper);
			}else if(WhatTrashcan == 2)
			{
				NotPlastic.enabled = true;
				GoBack = true;
				Singleton<Toolbox>.Instance.ReadSound(SoundIDs.minigame6_plastic);
			}else if(WhatTrashcan == 3)
			{
				NotGlass.enabled = true;
				GoBack = true;
				Singleton<Toolbox>.Instance.ReadSound(SoundIDs.minigame6_glass);
			}else
			{
				GoBack = true;
			}
		}
	}
	
	void Update ()
	{
		if(GoTrashcan && !GoTrashcanDown && transform.position != TrashcanPositionA)
		{
			rigidbody2D.isKinematic = true;
			transform.FindChild("Sprite").GetComponent<Animation>().animation.Play("Game06_TrashRotation");
			transform.position = Vector3.MoveTowards(transform.position, TrashcanPositionA, 1.5f * Time.deltaTime);
		}
		
		if(GoTrashcan && !GoTrashcanDown && transform.position == TrashcanPositionA)
		{
			GoTrashcanDown = true;
			// Example: A = (2, 3, 0) gives B = (2, 2.175, 1.5); the item jumps to z 1.5 first, so
			// the descent stays at that depth.
			TrashcanPositionB = (new Vector3(TrashcanPositionA.x, TrashcanPositionA.y - 0.825f, 1.5f));
			transform.position = (new Vector3(transform.position.x, transform.position.y, 1.5f));
		}
		
		if(GoTrashcanDown && transform.position != TrashcanPositionB)
		{
			transform.position = Vector3.MoveTowards(transform.position, TrashcanPositionB, 2.5f * Time.deltaTime);
		}
		
		if(GoTrashcanDown && transform.position == TrashcanPositionB)
		{
			// Destroy takes effect at the end of the frame, so the decrement below still runs.
			Destroy(gameObject);
			TrashManager.GetComponent<Game06_Game_Manager>().TrashNumber--;
		}
		
		if(GoBack)
		{
			TrashcanPositionA = new Vector3 (0,0,0);
			TrashcanPositionB = new Vector3 (0,0,0);
			rigidbody2D.isKinematic = true;
			// At Speed 7.5 and 60 frames per second, step is 0.125 units per frame.
			float step = Speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards(transform.position, StartTrashLocation, step);
		}
		
		// The exact comparison works because MoveTowards lands on the target once it is within one
		// step.
		if(GoBack && transform.position == StartTrashLocation)
		{
			GoBack = false;
		}
	}
}
