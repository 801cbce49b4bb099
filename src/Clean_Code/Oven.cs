/*
 * Runs the oven in the baking step. Once pouring begins, it binds the baked and unbaked cake
 * objects for the chosen form. When a door click sets CanCheck, it shows the open or closed door.
 * It also judges button presses against a pointer animation. Pointer's TooSoon and TooLate methods
 * move the matching flags, so ButtonPressed scores a press as early, on time or late. An early or
 * late press, or an unanswered pointer after TooLate, rewinds the pointer at negative speed, and
 * Update then parks it and allows another try. A timely press sets CakeBaked, which blocks any
 * further bake.
 */
using UnityEngine;

public class Oven : MonoBehaviour {
	public GameObject Open;
	public GameObject Close;
	public GameObject Button;
	public GameObject Pointer;
	public GameObject Baked;
	public GameObject NonBaked;
	public GameObject PourStar1;
	public GameObject PourStar2;
	public GameObject PourStar3;
	public GameObject StarFix;
	public GameObject StarFix2;
	public GameObject BoxTable;
	public GameObject CircleTable;
	public GameObject TriangleTable;
	public GameObject StarTable;
	public GameObject HeartTable;
	public GameObject DiamondTable;
	public GameObject NonBakedBox;
	public GameObject NonBakedCircle;
	public GameObject NonBakedDiamond;
	public GameObject NonBakedHeart;
	public GameObject NonBakedStar;
	public GameObject NonBakedTriangle;
	
	public GameObject PointerGlow;
	public GameObject ButtonGlow;
	
	public bool FormChosen;
	public bool OvenOpened;
	public bool CanCheck;
	public bool CakeIsInside;
	public bool CanStartBake;
	public bool TooSoon;
	public bool TooLate;
	public bool IsBaking;
	public bool CakeBaked;
	
	/// <summary>
	/// Guards the store deduction in the success branch so it runs at most once for this oven.
	/// </summary>
	private bool cakeGoodTaken = false;
	
	public CakeManager Manager;
	
	public BoxCollider2D ColliderActivated;
	
	void Start () {
		Manager = GameObject.Find("CakeManager").GetComponent<CakeManager>();
		Open = GameObject.Find("OvenOpened");
		Close = GameObject.Find("OvenClosed");
		Button = GameObject.Find("Button");
		Pointer = GameObject.Find("Pointer");
		BoxTable = GameObject.Find("BakedBox");
		CircleTable = GameObject.Find("BakedCircle");
		TriangleTable = GameObject.Find("BakedTriangle");
		StarTable = GameObject.Find("BakedStar");
		HeartTable = GameObject.Find("BakedHeart");
		DiamondTable = GameObject.Find("BakedDiamond");
		NonBakedBox = GameObject.FindGameObjectWithTag("NonBakedBox");
		NonBakedCircle = GameObject.FindGameObjectWithTag("NonBakedCircle");
		NonBakedDiamond = GameObject.FindGameObjectWithTag("NonBakedDiamond");
		NonBakedHeart = GameObject.FindGameObjectWithTag("NonBakedHeart");
		NonBakedStar = GameObject.FindGameObjectWithTag("NonBakedStar");
		NonBakedTriangle = GameObject.FindGameObjectWithTag("NonBakedTriangle");
		StarFix = GameObject.Find("BakedStar2");
		StarFix2 = GameObject.Find("BakedStarTop");
		PourStar1 = GameObject.Find("Pour1Star");
		PourStar2 = GameObject.Find("Pour2Star");
		PourStar3 = GameObject.Find("Pour3Star");
		
		PointerGlow = GameObject.Find("PointerGlow");
		ButtonGlow = GameObject.Find("ButtonGlow");
		
		PourStar3.SetActive(false);
		FormChosen = false;
		OvenOpened = false;
		CanCheck = false;
		CakeIsInside = false;
		CanStartBake = false;
		TooSoon = true;
		TooLate = false;
		IsBaking = false;
		CakeBaked = false;
		
		// Inverted here and again on each door open and close before baking, so the trigger's
		// enabled state alternates together with the door.
		ColliderActivated = gameObject.GetComponent<BoxCollider2D>();
		ColliderActivated.enabled = !ColliderActivated.enabled;
	}
	
	/// <summary>
	/// While baking, anything entering the trigger is expected to carry a Form component, which is
	/// told to take its position.
	/// </summary>
	void OnTriggerEnter2D(Collider2D product) {		
		if(Manager.Stage == CakeStage.Baking) {
			product.GetComponent<Form>().TakePosition = true;
		}
	}
	
	public void ActivateGlow() {
		PointerGlow.animation.Play();
		ButtonGlow.animation.Play();
	}
	
	public void DeactivateGlow() {
		// Rewinds the glow clip before stopping it, so the next ActivateGlow plays it from the
		// beginning.
		PointerGlow.animation["PointerGlow"].time = 0;
		PointerGlow.animation.Stop();
		ButtonGlow.animation["PointerGlow"].time = 0;
		ButtonGlow.animation.Stop();
	}
	
	public void ButtonPressed() {
		if(Manager.Stage == CakeStage.Baking && CanStartBake && !CakeBaked) {
			// A new bake starts only when the pointer clip sits at time 0. Presses during a rewind
			// after a failed attempt match neither this branch nor the IsBaking branch, so they
			// are ignored.
			if(!IsBaking && Pointer.animation["CakeBakingPointer"].time == 0) {
				// Inverts the button sprite's visibility. A bake start flips it once, and each
				// ending (early, late, success or timeout) flips it back.
				Button.GetComponent<Button>().ButtonRenderer.enabled = !Button.GetComponent<Button>().ButtonRenderer.enabled;
				IsBaking = true;
				TooLate = false;
				// Resets the timing window for this attempt. TooSoon stays true until
				// Pointer.TooSoon clears it, and TooLate stays false until Pointer.TooLate sets
				// it.
				TooSoon = true;
				Pointer.animation["CakeBakingPointer"].speed = 1f;
				Pointer.animation.Play("CakeBakingPointer");
				Baked.animation.Play("CakeBaking");
				NonBaked.animation.Play("CakeNonBaked");
				// The star form has two extra pieces that must animate in step with Baked, and
				// they are stopped in every ending branch too.
				if(Manager.Form == FormShape.Star) {
					StarFix.animation.Play("CakeBaking");
					StarFix2.animation.Play("CakeBaking");
				}
			}
			
			else if(IsBaking) {
				// The press came after Pointer.TooLate. The bake stops and CanStartBake is cleared
				// until Update sees the rewind finish.
				if(TooLate && !TooSoon) {
					DeactivateGlow();
					Button.GetComponent<Button>().ButtonRenderer.enabled = !Button.GetComponent<Button>().ButtonRenderer.enabled;
					// A negative speed plays the clip backwards five times as fast. Once its time
					// drops below 0, Update parks it at 0.
					Pointer.animation["CakeBakingPointer"].speed = -5f;
					Baked.animation.Stop();
					NonBaked.animation.Stop();
					IsBaking = false;
					CanStartBake = false;
					
					Singleton<Toolbox>.Instance.ReadSound(Manager.bakingTooLateSound);
					
					if(Manager.Form == FormShape.Star) {
						StarFix.animation.Stop();
						StarFix2.animation.Stop();
					}
				}
				else if(!TooLate && TooSoon) {
					DeactivateGlow();
					Button.GetComponent<Button>().ButtonRenderer.enabled = !Button.GetComponent<Button>().ButtonRenderer.enabled;
					Pointer.animation["CakeBakingPointer"].speed = -5f;
					Baked.animation.Stop();
					NonBaked.animation.Stop();
					IsBaking = false;
					CanStartBake = false;
					
					Singleton<Toolbox>.Instance.ReadSound(Manager.bakingTooEarlySound);
					
					if(Manager.Form == FormShape.Star) {
						StarFix.animation.Stop();
						StarFix2.animation.Stop();
					}
				}
				else if(!TooSoon && !TooLate) {
					DeactivateGlow();
					Button.GetComponent<Button>().ButtonRenderer.enabled = !Button.GetComponent<Button>().ButtonRenderer.enabled;
					Pointer.animation.Stop();
					Baked.animation.Stop();
					NonBaked.animation.Stop();
					IsBaking = false;
					CakeBaked = true;
					
					Singleton<Toolbox>.Instance.ReadSound(Manager.bakingDoneSound);
					
					if(Manager.Form == FormShape.Star) {
						StarFix.animation.Stop();
						StarFix2.animation.Stop();
					}
					
					// Outside the full game, the first success consumes one CAKE_GOOD unit if the
					// balance is above 0. With a balance of 0, nothing is taken, but the flag is
					// still set.
					if(cakeGoodTaken == false){
						if(!Soomla.Store.LocalStoreInfo.full_game)
							if(Soomla.Store.LocalStoreInfo.GoodsBalances[Soomla.Store.GameStoreAssets.CAKE_GOOD.ItemId] > 0)
							{
								Soomla.Store.StoreInventory.TakeItem(Soomla.Store.GameStoreAssets.CAKE_GOOD.ItemId, 1);
							}
						
						cakeGoodTaken = true;
					}
				}
			}
		}
	}
	
	void Update() {
		// Runs once, on the first frame in the pouring stage. It binds Baked and NonBaked to the
		// scene objects for the form that FormButton stored. A form outside these six cases leaves
		// both unset.
		if(Manager.Stage == CakeStage.Pouring && !FormChosen) {
			FormChosen = true;
			switch (Manager.Form)
	        {
	        case FormShape.Box:
				Baked = BoxTable;
				NonBaked = NonBakedBox;
				break;
	        case FormShape.Circle:
				Baked = CircleTable;
				NonBaked = NonBakedCircle;
				break;
	        case FormShape.Triangle:
				Baked = TriangleTable;
				NonBaked = NonBakedTriangle;
				break;
	        case FormShape.Star:
				Baked = StarTable;
				NonBaked = NonBakedStar;
				break;
	        case FormShape.Heart:
				Baked = HeartTable;
				NonBaked = NonBakedHeart;
				break;
	        case FormShape.Diamond:
				Baked = DiamondTable;
				NonBaked = NonBakedDiamond;
				break;
	        }
		}
		
		// Reverse playback after a failure ends here. A time below 0 means the rewind has passed
		// the start, so the pointer is parked at exactly 0, which ButtonPressed requires, and
		// CanStartBake is restored.
		if(Pointer.animation["CakeBakingPointer"].time < 0) {
			Pointer.animation.Stop();
			Pointer.animation["CakeBakingPointer"].time = 0f;
			IsBaking = false;
			CanStartBake = true;
		}
		
		// No press came after TooLate was set, and the clip ran past its length. This counts as a
		// late failure: the pointer rewinds at the slower speed of -3, and a bad-oven sound plays.
		if(TooLate && Pointer.animation["CakeBakingPointer"].time > Pointer.animation["CakeBakingPointer"].length && IsBaking) {
			Button.GetComponent<Button>().ButtonRenderer.enabled = !Button.GetComponent<Button>().ButtonRenderer.enabled;
			Pointer.animation["CakeBakingPointer"].speed = -3f;
			IsBaking = false;
			CanStartBake = false;
			Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_oven_bad);
			Singleton<Toolbox>.Instance.ReadSound(Manager.bakingTooLateSound);
		}
			
		// CanCheck is a one-shot request from a door click. Clearing it at once means each click
		// gives exactly one door swap and one sound.
		if(CanCheck && CakeBaked == false) {
			CanCheck = false;
			if(OvenOpened) {
				Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_oven_open);
				Open.SetActive(true);
				Close.SetActive(false);
			}
			else if(OvenOpened == false && CakeIsInside == false) {
				Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_oven_close);
				Open.SetActive(false);
				Close.SetActive(true);
			}
			else if(OvenOpened == false && CakeIsInside) {
				Open.SetActive(false);
				Close.SetActive(true);
				Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_oven_close);
				CanStartBake = true;
				Singleton<Toolbox>.Instance.ReadSound(Manager.bakingStartSound);
			}
		}
		
		// After baking, door clicks only swap the door sprites and play sounds. CanStartBake is
		// left alone, and CakeBaked blocks ButtonPressed anyway.
		if(CanCheck && CakeBaked) {
			CanCheck = false;
			if(OvenOpened) {
				Open.SetActive(true);
				Close.SetActive(false);
				Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_oven_open);
			}
			else if(OvenOpened == false && CakeIsInside) {
				Open.SetActive(false);
				Close.SetActive(true);
				Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_oven_close);
			}
			else if(OvenOpened == false && CakeIsInside == false) {
				Open.SetActive(false);
				Close.SetActive(true);
				Singleton<Toolbox>.Instance.PlaySound(Manager.GetComponent<CakeManager>().g2_oven_close);
			}
		}
	}
}
