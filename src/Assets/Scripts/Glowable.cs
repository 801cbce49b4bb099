using UnityEngine;
using System.Collections;

public class Glowable : MonoBehaviour {

    private SpriteRenderer sr;
    
    // Use this for initialization
    void Start () {
        sr          = GetComponent<SpriteRenderer>();
    }
    
    // Update is called once per frame
    void Update () {
    
    }
    
    IEnumerator GlowRoutine(float delay)
    {
        yield return new WaitForSeconds(delay);

        // Plays at half speed after the delay; needs an Animation component with an
        // Interactive_glow_anim clip.
        animation["Interactive_glow_anim"].speed = 0.5f;
        animation.Play();
        yield break;
    }
    
    //called from method call
    public void Glow(float delay)
    {
        StartCoroutine(GlowRoutine(delay));
    }
}
