/*
 * Handles events fired from the background animation. One event swaps the closed cupboard for the
 * opened one. Another grows the end, restart and undo decoration buttons to full scale with a
 * one-second bouncing HOTween tween. When the undo button's tween completes, the colliders of all
 * three buttons are enabled and a sound taken from the CakeManager is read. Every call finds its
 * objects by name, so the scene must contain objects with exactly those names.
 */
using UnityEngine;
using Soomla.Store;
using Holoville.HOTween;        //tweening library

public class BckgndAnimEvents : MonoBehaviour {
    // Use this for initialization
    void Start () 
    {

    }
    
    // Update is called once per frame
    void Update () 
    {

    }

    /// <summary>
    /// Events called from bakcground animation
    /// </summary>
    
    void OnBkgndDoorOpen()
    {
        //render cupboard doors and hide them
        GameObject.Find("CupboardOpened").renderer.enabled = true;
        // The closed cupboard is deactivated rather than just hidden, so later GameObject.Find
        // calls for "CupboardClosed" no longer find it.
        GameObject.Find("CupboardClosed").SetActive(false);
    }

    void OnBkgndShowButtons()
    {
        GameObject endDecorationButton  =   GameObject.Find("UI_EndDeco");
        GameObject restartDecorationButton  =   GameObject.Find("UI_RestartDeco");
        GameObject undoButton   =   GameObject.Find("UI_Undo");

        HOTween.To(endDecorationButton.transform, 1, new TweenParms()
               .Prop("localScale",new Vector3(1f,1f,1f))
               .Ease(EaseType.EaseOutBounce));

        HOTween.To(restartDecorationButton.transform, 1, new TweenParms()
               .Prop("localScale",new Vector3(1f,1f,1f))
               .Ease(EaseType.EaseOutBounce));

        // All three tweens start together and last one second, so the callback on the undo tween
        // fires once all three buttons have reached full scale.
        HOTween.To(undoButton.transform, 1, new TweenParms()
               .Prop("localScale",new Vector3(1f,1f,1f))
               .Ease(EaseType.EaseOutBounce)
               .OnComplete(OnShowButtonsComplete));
    }

    void OnShowButtonsComplete()
    {
        GameObject endDecorationButton  =   GameObject.Find("UI_EndDeco");
        GameObject restartDecorationButton  =   GameObject.Find("UI_RestartDeco");
        GameObject undoButton   =   GameObject.Find("UI_Undo");

        // The colliders are enabled only here, after the grow tween, so the buttons take taps only
        // once they are fully shown.
        endDecorationButton.collider2D.enabled = true;
        restartDecorationButton.collider2D.enabled = true;
        undoButton.collider2D.enabled = true;

        Toolbox.Instance.ReadSound(GameObject.Find("CakeManager").GetComponent<CakeManager>().startDecoSound,0);
    }
}
