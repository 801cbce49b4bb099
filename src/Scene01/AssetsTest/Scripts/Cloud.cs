/*
 * Shows one of three cloud sprites chosen by CloudType, and mirrors it horizontally when Flipped
 * is set. After Countdown seconds it plays the "Cloud" animation once, with the speed scaled by
 * AnimationSpeed. A CloudType outside 1 to 3 keeps whatever sprite the renderer already has.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
	
	public Sprite Cloud1;
	public Sprite Cloud2;
	public Sprite Cloud3;
	
	private bool StartCloud;
	public float Countdown;
	private Vector3 TempScale;
	
	public float AnimationSpeed;
	public bool Flipped;
	public int CloudType;
	
	void Start()
	{
		if (CloudType == 1)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = Cloud1;
		}
		else if (CloudType == 2)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = Cloud2;
		}
		else if (CloudType == 3)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite = Cloud3;
		}
		if (Flipped)
		{
			TempScale = transform.localScale;
			// Negating the x scale mirrors the sprite around its pivot and keeps its size, so 2
			// becomes -2.
			TempScale.x = TempScale.x * -1;
			transform.localScale = TempScale;
		}
		
		StartCloud = false;		

	}

	
	void Update()
	{
		if (!StartCloud)
		{
			Countdown -= Time.deltaTime;
			if (Countdown <= 0)
			{
				StartCloud = true;
				// This multiplies the clip's current speed, so AnimationSpeed 1 gives 0.175 of it
				// and 4 gives 0.7. StartCloud latches, so the scaling and the play happen only
				// once.
				animation["Cloud"].speed = animation["Cloud"].speed * AnimationSpeed * 0.175f;
				animation.Play("Cloud");
			}
		}
	}
	
}
