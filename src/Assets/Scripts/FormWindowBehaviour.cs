using UnityEngine;

public class FormWindowBehaviour : MonoBehaviour 
{
	/// <summary>
	/// Read aloud when the window's animation event calls OnAnimEnd.
	/// </summary>
	public SoundIDs instructionSound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//called from animation
	void OnAnimEnd(){
		//read sound
		Toolbox.Instance.ReadSound(instructionSound, 0);
	}
}
