/*
 * Drives the player through a forest-walk level: MoveAlongPath tweens it out along a drawn route
 * and back. Trees hit while walking reverse the tween, flowers touched while walking are collected
 * through LevelBuilder, and reaching home ends the game. A rewind or a finished round trip
 * restores the flowers and clears walk state. After the game ends, a click reloads the scene; a
 * non-null currentTweener marks the player as walking.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Plugins.Core;
using Holoville.HOTween.Core;

public class PlayerEvents : MonoBehaviour
{
	public float walkSpeed;
	Tweener currentTweener;
	painter3 painter;
	LevelBuilder lb;
	Vector3 lastPos;
	Animator playerAnimator;
	public SoundIDs returnToStartSound;
	public SoundAsset treeBump;
	public SoundAsset treeScared;
	public SoundAsset flowerCollected;
	GameObject rewardPrefab;
	GameObject finishScreen;
	bool finishDone = false;

	// Use this for initialization
	void Start ()
	{
		lb = transform.parent.GetComponent<LevelBuilder>();
		lb.respawnPoint = new Vector2(transform.position.x, transform.position.y);
		this.painter = transform.parent.GetComponentInChildren<painter3>();
		lastPos = transform.position;
		playerAnimator = GetComponentInChildren<Animator>();
	}

	// Update is called once per frame
	void Update ()
	{
		//waiting to end game, put up reward screen
		if (finishDone && Input.GetMouseButtonDown(0))
		{
			if (rewardPrefab != null)
			{
				Destroy(rewardPrefab);
				rewardPrefab = null;
			}
			if (finishScreen != null)
			{
				Destroy(finishScreen);
				finishScreen = null;
			}
			finishDone = false;
			Application.LoadLevel(Application.loadedLevelName);
		}
	

		//flip player image
		Vector3 changeVec = transform.position - lastPos;
		Vector3 v = playerAnimator.transform.localEulerAngles;
		// Turns 180 degrees about y when moving left, 0 when moving right, and keeps the facing
		// with no horizontal movement.
		v.y = (changeVec.x < 0 ? 180 : changeVec.x > 0 ? 0 : v.y);
		playerAnimator.transform.localEulerAngles = v;
		lastPos = transform.position;
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// Trees are cleared on contact only while idle.
		if (other.gameObject.tag == "Tree" && currentTweener == null)
		{
			LevelBuilder lb = transform.parent.GetComponentInChildren<LevelBuilder>();
			lb.RemoveTree(other.gameObject);
			return;
			}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Tree")
		{
			if (currentTweener == null)
			{
				LevelBuilder lb = transform.parent.GetComponentInChildren<LevelBuilder>();
				lb.RemoveTree(other.gameObject);
				return;
			}
			OnTreeHit();
			}
		else if (other.tag == "Flower")
		{
			LevelBuilder lb = transform.parent.GetComponentInChildren<LevelBuilder>();
			if (IsWalking())
			{
				lb.HideFlower(other.gameObject);
				Toolbox.Instance.PlaySound(flowerCollected, 0f);
				UnityEngine.Object go_prefab = Resources.Load("SpriteParticles");
				GameObject go = Instantiate(go_prefab) as GameObject;
				go.transform.position = other.gameObject.transform.position;
			}
			else
			{
				// A flower touched while idle is moved elsewhere instead of collected.
				lb.RespawnFlower(other.gameObject);		
			}
		}
		else if (other.name == "home")
		{
			GameObject manager_go = GameObject.Find("UI_Contents");
			UI_Scene UIScene = manager_go.GetComponent<UI_Scene>();
			endGame();
		}
	}

	void OnMouseDown()
	{
	}

	void endGame()
	{
		//stop walking sound
		audio.Stop();
		
		//instantiate prefab
		if (!finishDone)
		{
			UnityEngine.Object go_prefab = Resources.Load("RewardTest");
			rewardPrefab = Instantiate(go_prefab) as GameObject;
			
			//start showing flower reward UI screen
			LevelBuilder lb = transform.parent.GetComponentInChildren<LevelBuilder>();
			List<int> flowerIDsList = lb.getFlowerIDsList();
			Game03_FinishScreen fs = GameObject.Find ("FinishScreen").GetComponent<Game03_FinishScreen>();
			fs.startFinishScreen(flowerIDsList);
			finishDone = true;
		}
	}

	public void MoveAlongPath(Vector3[] path)
	{
		for (int i = 0; i < path.Length; ++i)
		{
			Vector3 tempPath = path [i];
			// Same depth rule as the trees; this writes into the caller's array.
			tempPath.z = tempPath.y / 100f;
			path[i] = tempPath;
		}
		PlugVector3Path plug = new PlugVector3Path(path, PathType.Linear);
		TweenParms parms = new TweenParms ().Prop ("position", plug).SpeedBased();
		parms = parms.OnStepComplete (OnStepCompleted);
		// Two yoyo loops walk out and back; a completed round trip and a rewind after
		// PlayBackwards both end in OnReturnToStart.
		parms = parms.Loops (2, LoopType.Yoyo);
		parms = parms.OnRewinded (PathRewinded);
		parms = parms.OnComplete (PathCompleted);
		currentTweener = HOTween.To (transform, walkSpeed, parms);
		playerAnimator.SetBool("IsWalking", true);
		audio.Play();
	}
	
	void PathRewinded()
	{
		OnReturnToStart();
	}

	void PathCompleted()
	{
		OnReturnToStart();
	}

	void OnStepCompleted()
	{
		// Once home is reached, pauses at the next loop step instead of walking back, leaving
		// currentTweener set.
		if (finishDone)
		{
			currentTweener.Pause ();
			this.painter.cleanupWalkLine ();
		}
	}

	public void OnTreeHit()
	{
		if (currentTweener != null)
		{
			Toolbox.Instance.PlaySound(treeBump, 0f);
			Toolbox.Instance.PlaySound(treeScared, 0f);
			currentTweener.PlayBackwards();
		}
	}

	public bool IsWalking()
	{
		return (currentTweener != null);
	}

	void OnReturnToStart()
	{
		//enable the flowers (which was disabled while walking)
		lb.UnhideFlowers();

		// Clearing the tweener returns the player to idle, which changes how trees and flowers
		// react.
		currentTweener = null;
		this.painter.cleanupWalkLine ();
		playerAnimator.SetBool("IsWalking", false);
		Toolbox.Instance.ReadSound(returnToStartSound, 0f);
		audio.Stop();
	}
}
