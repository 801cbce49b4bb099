using UnityEngine;

public class GameCounter : MonoBehaviour {

    /// <summary>
    /// Only holds a language setting; no behavior runs in this class.
    /// </summary>
    public LanguageIDs language;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
