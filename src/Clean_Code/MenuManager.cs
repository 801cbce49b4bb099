using Holoville.HOTween;
using Holoville.HOTween.Core;

using UnityEngine;

/// <summary>
/// Slides one menu at a time between its own spawn point and the SummonPoint, plays the calling
/// jar's open/close animation, and moves a shared highlight between decoration items.
/// </summary>
public class MenuManager : MonoBehaviour
{	
	public GameObject decoItemHighlightObject;
	public float decoItemHighlightAnimTime;
	public EaseType decoItemHighlightEaseType = EaseType.Linear;
	
	public GameObject selectedJarObject = null;

	public SoundAsset decoItemSound;
	
	
	private GameObject activeMenu = null;
	private Vector3 activeMenuSpawnPoint;	
	private GameObject summonPointObject;
	
	private Tweener dismissTweener = null;
	private Tweener summonTweener = null;
	
	
	private GameObject selectedDecoObject = null;
	
	public GameObject TutorialHand;
	
	private bool tutHand1Played = false;
	private bool tutHand2Played = false;
    
	// Use this for initialization
	void Start(){
		summonPointObject = GameObject.Find("SummonPoint");
		
		HOTween.Init();
	}
	
	// Update is called once per frame
	void Update(){
	
	}
	
	public void DismissActiveMenu(){
		if(activeMenu == null){
			return;
		}
		
		if(dismissTweener != null && dismissTweener.isComplete == false){
			return;
		}
		
		dismissTweener = HOTween.To(
			activeMenu.transform.transform, //target
			1f, //time
			"position", //prop
			activeMenuSpawnPoint); //end val
		// Cleared at once, not on tween end; the dismissTweener check keeps calls out until the
		// slide back finishes.
		activeMenu = null;
	}
	
	public void SummonMenu(GameObject caller, GameObject menu){		
		if(menu == null){
			return;
		}
		
		//wait for the animations to finish
		if(dismissTweener != null && dismissTweener.isComplete == false){
			return;
		}
		
		if(summonTweener != null && summonTweener.isComplete == false){
			return;
		}		
		
		
		//see if we're summoning the same jar that is currently open
		// if so, dismiss it and then
		// return
		if(menu == activeMenu){
			dismissTweener = HOTween.To(
				activeMenu.transform.transform, //target
				1f, //time
				"position", //prop
				activeMenuSpawnPoint); //end val
				
			activeMenu = null;
				
			
			Animation anim = caller.GetComponent<Animation>();
			
			// Speed -1 from the clip's end plays the jar's open animation backwards, closing it.
			var state = anim[caller.animation.clip.name];
			state.speed = -1.0f;
   			state.time = state.length;
			
			caller.animation.Play();
			
			return;
		}

		if(activeMenu != null){
			dismissTweener = HOTween.To(
				activeMenu.transform.transform, //target
				1f, //time
				"position", //prop
				activeMenuSpawnPoint); //end val
				
			// selectedJarObject still holds the jar that opened the outgoing menu, so that jar
			// closes.
			var state = selectedJarObject.GetComponent<Animation>()[selectedJarObject.animation.clip.name];
			state.speed = -1.0f;
   			state.time = state.length;
			
			selectedJarObject.animation.Play();
		}
		
		
		//play the jar animation
		Animation animJar = caller.GetComponent<Animation>();
			
		var stateJar = animJar[caller.animation.clip.name];
		stateJar.time = 0.0f;
		stateJar.speed = 1.0f;
		
		caller.animation.Play();
		selectedJarObject = caller;
		
		
		// Recorded before the menu moves, so a later dismiss returns it to where it started.
		activeMenuSpawnPoint = menu.transform.position;
		activeMenu = menu;
		
		var options = new TweenParms().Prop("position", summonPointObject.transform.position).OnComplete(OnSummonComplete);
		summonTweener = HOTween.To(activeMenu.transform.transform, 1f, options);
		
		
	}
	
	public void SetDecoItemHighlight(GameObject item){		
		//summary: to hide a decoration highlight, shrink it to nothing over a time span. when the shrink is complete, move it to the new selected object and bring it back to original scale.
		
		Vector3 targetScale = new Vector3(0, 0, 0);
		
		var options = new TweenParms().Prop("localScale", targetScale).OnComplete(OnHideHighlightComplete).Ease(decoItemHighlightEaseType);
		HOTween.To(decoItemHighlightObject.transform.transform, decoItemHighlightAnimTime, options);
		
		
		// Read when the shrink completes, so the last item set before then gets the highlight.
		selectedDecoObject = item;
		Singleton<Toolbox>.Instance.PlaySound(decoItemSound);
	}
	
	void OnHideHighlightComplete(){
		decoItemHighlightObject.transform.transform.parent = selectedDecoObject.transform.transform;
		
		Vector3 highlightPos = selectedDecoObject.transform.transform.position;
		highlightPos.z += 0.01f; //move this to slightly in front of the deco asset so it draws over skins
		decoItemHighlightObject.transform.transform.position = highlightPos;
		
		Vector3 targetScale = new Vector3(1.125f, 1.125f, 1.125f);
		
		var options = new TweenParms().Prop("localScale", targetScale).Ease(decoItemHighlightEaseType);
		HOTween.To(decoItemHighlightObject.transform.transform, decoItemHighlightAnimTime, options);
	}
	
	
	void OnSummonComplete(){
		
		// Each tutorial hand plays at most once: TutHand02 for CupboardItemColor, TutHand01 for
		// every other jar.
		if(selectedJarObject.name != "CupboardItemColor"){
			
			if(tutHand1Played == true){
				return;
			}
			
			TutorialHand.animation.Play("TutHand01");
			tutHand1Played = true;
		}
		else{
			if(tutHand2Played == true){
				return;
			}
			
			TutorialHand.animation.Play("TutHand02");
			tutHand2Played = true;
		}
	
	}
}
