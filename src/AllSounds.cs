/*
 * Turns short named requests into character animations and sound cues for a set of story scenes.
 * SoundAsset fields set in the Inspector are played through one-line sound_ wrappers, and each
 * wrapper hands its asset and a float to Singleton<Toolbox>.Instance.PlaySound. Start looks up the
 * character GameObjects by scene name. The animation methods after it read those references, so
 * they must not run before Start has filled them. Most animation methods first test which legacy
 * Animation clips are playing, and only when that test passes do they start a clip and request its
 * sounds. Methods without such a test request their sounds again on every call.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[System.Serializable]
public class AllSounds : MonoBehaviour
{
	//–––––––––––––––––––
	// 0_COOK
	public float QDelay;
	
	/// <summary>
	/// Each SoundAsset field is serialized and assigned in the Inspector. The matching sound_
	/// method below reads it only at call time, so reassigning a field changes what the next call
	/// plays.
	/// </summary>
	public SoundAsset candle_off;
	public SoundAsset cook_jump1;
	public SoundAsset cook_jump2;
	public SoundAsset cook_jump3;
	public SoundAsset cook_eat;
	public SoundAsset cook_crash;
	public SoundAsset cook_metal;
	
	public SoundAsset bees_buzz_big;
	public SoundAsset bees_buzz_small;
	public SoundAsset bees_buzz_small2;
	public SoundAsset bird_sing_01;
	public SoundAsset bird_sing_02;
	public SoundAsset bird_sing_03;
	public SoundAsset bird_sing_04;
	public SoundAsset bird_sing_crazy;
	public SoundAsset hedge_jump;
	public SoundAsset mole_dig_down;
	public SoundAsset mole_dig_up;
	public SoundAsset mole_happy;
	public SoundAsset mouse_cheese;
	public SoundAsset mouse_door_close;
	public SoundAsset mouse_door_open;
	public SoundAsset mouse_squeak;
	public SoundAsset mouse_squeak3;
	public SoundAsset mouse_eat;
	public SoundAsset owl_angry;
	public SoundAsset owl_curious;
	public SoundAsset owl_fall;
	public SoundAsset owl_sleep;
	public SoundAsset owl_bed;
	public SoundAsset rabbit_crazy_01;
	public SoundAsset rabbit_crazy_02;
	public SoundAsset rabbit_crazy_03;
	public SoundAsset rabbit_salto1;
	public SoundAsset rabbit_gray_carrot;
	public SoundAsset rabbit_gray_carrot2;
	public SoundAsset rabbit_gray_look;
	public SoundAsset rabbit_gray_look2;
	public SoundAsset rabbit_gray_question;
	public SoundAsset rabbit_shy_cheese;
	public SoundAsset rabbit_shy_drawer_close;
	public SoundAsset rabbit_shy_drawer_open;
	public SoundAsset rabbit_shy_scared;
	public SoundAsset rabbit_shy_happy;
	public SoundAsset snowman_curious;
	public SoundAsset snowman_carrot;
	public SoundAsset squirrel_nut;
	public SoundAsset sun_rotare;
	public SoundAsset sun_hide;
	
	// 1_RED_HOUSE
	public GameObject Red;
	/// <summary>
	/// Start replaces every one of these GameObject fields except Fix with a GameObject.Find
	/// result. Values set in the Inspector for them hold only until Start runs.
	/// </summary>
	public GameObject RedSide;
	public GameObject RedBack;
	public GameObject RedSmall;
	
	// 1_CAT_HOUSE_01
	public GameObject Cat;
	public GameObject CatSide;
	public GameObject CatScared;
	public GameObject Cat2;
	public GameObject CatScared2;
	
	// 1_CAT_HOUSE_05
	public GameObject Wolf;
	public GameObject WolfBed;
	
	// 1_GRANDMA_HOUSE
	public GameObject Grand;
	public GameObject GrandBed;
	
	// 1_AID_HOUSE
	public GameObject For;
	
	// 1_RED_HOME
	public GameObject Mom;
	public GameObject Fix;
	
	public float timePassed;
	
	/// <summary>
	/// Holds the AnimationState that PlayQueued returned for the most recently queued TakeBasket
	/// clip. Red_Jump, Red_Jump_House and Red_Ribbon overwrite it.
	/// </summary>
	public AnimationState state;
	
	//–––––––––––––––––––
	// —1_RED_HOME
	public SoundAsset door_open;
	public SoundAsset door_close;
	public SoundAsset knock;
	public SoundAsset walk_forest;
	public SoundAsset walk_house;
	public SoundAsset light_buzz;
	
	public SoundAsset red_basket;
	public SoundAsset red_clap;
	public SoundAsset red_curious;
	public SoundAsset red_flowers;
	public SoundAsset red_jump;
	public SoundAsset red_land_forest;
	public SoundAsset red_land_house;
	public SoundAsset red_melody;
	public SoundAsset red_pet;
	public SoundAsset red_scared;
	public SoundAsset red_present;
	public SoundAsset red_take_basket;
	public SoundAsset red_walk_03;
	
	public SoundAsset wolf_angry_big;
	public SoundAsset wolf_angry_big2;
	public SoundAsset wolf_roar_big2;
	public SoundAsset wolf_hit;
	public SoundAsset wolf_clock;
	public SoundAsset wolf_fast;
	public SoundAsset wolf_fast2;
	public SoundAsset wolf_knock;
	public SoundAsset wolf_glasses;
	public SoundAsset wolf_laugh;
	public SoundAsset wolf_mutter;
	public SoundAsset wolf_nose;
	public SoundAsset wolf_roar_big;
	public SoundAsset wolf_roar_small;
	public SoundAsset wolf_snorr;
	public SoundAsset wolf_03_walk;
	public SoundAsset wolf_03_back;
	public SoundAsset wolf_window;
	public SoundAsset wolf_snorr2;
	public SoundAsset wolf_snorr3;
	
	public SoundAsset cat_land_forest;
	public SoundAsset cat_land_house;
	public SoundAsset cat_lick;
	public SoundAsset cat_meow_normal;
	public SoundAsset cat_meow_sad;
	public SoundAsset cat_purr;
	public SoundAsset cat_run;
	public SoundAsset cat_scratch;
	public SoundAsset cat_tongue;
	public SoundAsset cat_walk_forest;
	public SoundAsset cat_walk_house;
	
	public SoundAsset mom_apron;
	public SoundAsset mom_curious;
	public SoundAsset mom_scared;
	public SoundAsset mom_shoes;
	
	public SoundAsset for_angry;
	public SoundAsset for_curious1;
	public SoundAsset for_curious2;
	public SoundAsset for_curious3;
	public SoundAsset for_eat;
	public SoundAsset for_hat;
	public SoundAsset for_scared;
	public SoundAsset for_walk1;
	public SoundAsset for_walk2;
	public SoundAsset for_walk3;
	
	public SoundAsset grandma_creak;
	public SoundAsset grandma_curious;
	public SoundAsset grandma_effort;
	public SoundAsset grandma_melody_01;
	public SoundAsset grandma_melody_02;
	public SoundAsset grandma_melody_03;
	public SoundAsset grandma_shoe;
	public SoundAsset grandma_shoe_place;
	public SoundAsset grandma_tea;
	
	
	/// <summary>
	/// Left empty because the scene lookups are in Start. Unity calls Start after Awake, so another
	/// script's Awake cannot expect the character fields to hold the Find results yet.
	/// </summary>
	void Awake(){
	}
	
	//–––––––––––––––––––
	// PlaySFX
	
	private void PlaySound(SoundAsset sa, float qd) {
		// Every sound_ method goes through here. It passes the asset and its float unchanged to
		// the shared Toolbox instance, and Toolbox, not this class, decides how that float is
		// applied.
		Singleton<Toolbox>.Instance.PlaySound(sa, qd);
	}
	
	/// <summary>
	/// Coroutine body. It waits delay seconds of scaled game time through WaitForSeconds and then
	/// plays the named legacy clip on go. For example, a delay of 1.5 starts the clip about 1.5
	/// seconds after PlayAnimation, on a later frame.
	/// </summary>
	IEnumerator PlayAnimRoutine(GameObject go, string clip, float delay)
	{
		yield return new WaitForSeconds(delay);
		go.animation.Play(clip);
	}

	public void PlayAnimation(GameObject go, string clip, float delay)
	{
		// The coroutine is owned by this MonoBehaviour. If this object is deactivated or destroyed
		// before the wait ends, Unity stops the coroutine and the clip never plays.
		StartCoroutine(PlayAnimRoutine(go, clip, delay));
	}

	//–––––––––––––––––––
	// 0_COOK
	public void sound_candle_off(float QueDel) {
		// Each sound_ wrapper is public and takes one float, a signature that Unity animation
		// events can target by method name. The float goes straight through as the value for its
		// single asset.
		PlaySound(candle_off, QueDel);
	}
	public void sound_cook_jump1(float QueDel) {
		PlaySound(cook_jump1, QueDel);
	}
	public void sound_cook_jump2(float QueDel) {
		PlaySound(cook_jump2, QueDel);
	}
	public void sound_cook_jump3(float QueDel) {
		PlaySound(cook_jump3, QueDel);
	}
	public void sound_cook_eat(float QueDel) {
		PlaySound(cook_eat, QueDel);
	}
	public void sound_cook_crash(float QueDel) {
		PlaySound(cook_crash, QueDel);
	}
	public void sound_cook_metal(float QueDel) {
		PlaySound(cook_metal, QueDel);
	}
	
	public void sound_bees_buzz_big(float QueDel) {
		PlaySound(bees_buzz_big, QueDel);
	}
	public void sound_bees_buzz_small(float QueDel) {
		PlaySound(bees_buzz_small, QueDel);
	}
	public void sound_bees_buzz_small2(float QueDel) {
		PlaySound(bees_buzz_small2, QueDel);
	}
	public void sound_bird_sing_01(float QueDel) {
		PlaySound(bird_sing_01, QueDel);
	}
	public void sound_bird_sing_02(float QueDel) {
		PlaySound(bird_sing_02, QueDel);
	}
	public void sound_bird_sing_03(float QueDel) {
		PlaySound(bird_sing_03, QueDel);
	}
	public void sound_bird_sing_04(float QueDel) {
		PlaySound(bird_sing_04, QueDel);
	}
	public void sound_bird_sing_crazy(float QueDel) {
		PlaySound(bird_sing_crazy, QueDel);
	}
	public void sound_hedge_jump(float QueDel) {
		PlaySound(hedge_jump, QueDel);
	}
	public void sound_mole_dig_down(float QueDel) {
		PlaySound(mole_dig_down, QueDel);
	}
	public void sound_mole_dig_up(float QueDel) {
		PlaySound(mole_dig_up, QueDel);
	}
	public void sound_mole_happy(float QueDel) {
		PlaySound(mole_happy, QueDel);
	}
	public void sound_mouse_cheese(float QueDel) {
		PlaySound(mouse_cheese, QueDel);
	}
	public void sound_mouse_door_close(float QueDel) {
		PlaySound(mouse_door_close, QueDel);
	}
	public void sound_mouse_door_open(float QueDel) {
		PlaySound(mouse_door_open, QueDel);
	}
	public void sound_mouse_squeak(float QueDel) {
		PlaySound(mouse_squeak, QueDel);
	}
	public void sound_mouse_squeak3(float QueDel) {
		PlaySound(mouse_squeak3, QueDel);
	}
	public void sound_mouse_eat(float QueDel) {
		PlaySound(mouse_eat, QueDel);
	}
	public void sound_owl_angry(float QueDel) {
		PlaySound(owl_angry, QueDel);
	}
	public void sound_owl_curious(float QueDel) {
		PlaySound(owl_curious, QueDel);
	}
	public void sound_owl_fall(float QueDel) {
		PlaySound(owl_fall, QueDel);
	}
	public void sound_owl_sleep(float QueDel) {
		PlaySound(owl_sleep, QueDel);
	}
	public void sound_owl_bed(float QueDel) {
		PlaySound(owl_bed, QueDel);
	}
	public void sound_rabbit_crazy_01(float QueDel) {
		PlaySound(rabbit_crazy_01, QueDel);
	}
	public void sound_rabbit_crazy_02(float QueDel) {
		PlaySound(rabbit_crazy_02, QueDel);
	}
	public void sound_rabbit_crazy_03(float QueDel) {
		PlaySound(rabbit_crazy_03, QueDel);
	}
	public void sound_rabbit_salto1(float QueDel) {
		PlaySound(rabbit_salto1, QueDel);
	}
	public void sound_rabbit_gray_look(float QueDel) {
		PlaySound(rabbit_gray_look, QueDel);
	}
	public void sound_rabbit_gray_look2(float QueDel) {
		PlaySound(rabbit_gray_look2, QueDel);
	}
	public void sound_rabbit_gray_question(float QueDel) {
		PlaySound(rabbit_gray_question, QueDel);
	}
	public void sound_rabbit_gray_carrot(float QueDel) {
		PlaySound(rabbit_gray_carrot, QueDel);
	}
	public void sound_rabbit_gray_carrot2(float QueDel) {
		PlaySound(rabbit_gray_carrot2, QueDel);
	}
	public void sound_rabbit_shy_cheese(float QueDel) {
		PlaySound(rabbit_shy_cheese, QueDel);
	}
	public void sound_rabbit_shy_drawer_close(float QueDel) {
		PlaySound(rabbit_shy_drawer_close, QueDel);
	}
	public void sound_rabbit_shy_drawer_open(float QueDel) {
		PlaySound(rabbit_shy_drawer_open, QueDel);
	}
	public void sound_rabbit_shy_scared(float QueDel) {
		PlaySound(rabbit_shy_scared, QueDel);
	}
	public void sound_rabbit_shy_happy(float QueDel) {
		PlaySound(rabbit_shy_happy, QueDel);
	}
	public void sound_snowman_curious(float QueDel) {
		PlaySound(snowman_curious, QueDel);
	}
	public void sound_snowman_carrot(float QueDel) {
		PlaySound(snowman_carrot, QueDel);
	}
	public void sound_squirrel_nut(float QueDel) {
		PlaySound(squirrel_nut, QueDel);
	}
	public void sound_sun_rotare(float QueDel) {
		PlaySound(sun_rotare, QueDel);
	}
	public void sound_sun_hide(float QueDel) {
		PlaySound(sun_hide, QueDel);
	}


	
	//–––––––––––––––––––
	// 1_RED_HOUSE
	public void sound_door_open(float QueDel) {
		PlaySound(door_open, QueDel);
	}
	public void sound_door_close(float QueDel) {
		PlaySound(door_close, QueDel);
	}
	public void sound_knock(float QueDel) {
		PlaySound(knock, QueDel);
	}
	public void sound_walk_forest(float QueDel) {
		PlaySound(walk_forest, QueDel);
	}
	public void sound_walk_house(float QueDel) {
		PlaySound(walk_house, QueDel);
	}
	public void sound_light_buzz(float QueDel) {
		PlaySound(light_buzz, QueDel);
	}
	
	//RED
	public void sound_red_walk_03(float QueDel) {
		PlaySound(red_walk_03, QueDel);
	}
	public void sound_red_basket(float QueDel) {
		PlaySound(red_basket, QueDel);
	}
	public void sound_red_clap(float QueDel) {
		PlaySound(red_clap, QueDel);
	}
	public void sound_red_curious(float QueDel) {
		PlaySound(red_curious, QueDel);
	}
	public void sound_red_flowers(float QueDel) {
		PlaySound(red_flowers, QueDel);
	}
	public void sound_red_jump(float QueDel) {
		PlaySound(red_jump, QueDel);
	}
	public void sound_red_land_forest(float QueDel) {
		PlaySound(red_land_forest, QueDel);
	}
	public void sound_red_land_house(float QueDel) {
		PlaySound(red_land_house, QueDel);
	}
	public void sound_red_melody(float QueDel) {
		PlaySound(red_melody, QueDel);
	}
	public void sound_red_pet(float QueDel) {
		PlaySound(red_pet, QueDel);
	}
	public void sound_red_scared(float QueDel) {
		PlaySound(red_scared, QueDel);
	}
	public void sound_red_present(float QueDel) {
		PlaySound(red_present, QueDel);
	}
	public void sound_red_take_basket(float QueDel) {
		PlaySound(red_take_basket, QueDel);
	}
	//WOLF
	public void sound_wolf_angry_big(float QueDel) {
		PlaySound(wolf_angry_big, QueDel);
	}
	public void sound_wolf_angry_big2(float QueDel) {
		PlaySound(wolf_angry_big2, QueDel);
	}
	public void sound_wolf_roar_big2(float QueDel) {
		PlaySound(wolf_roar_big2, QueDel);
	}
	public void sound_wolf_hit(float QueDel) {
		PlaySound(wolf_hit, QueDel);
	}
	public void sound_wolf_clock(float QueDel) {
		PlaySound(wolf_clock, QueDel);
	}
	public void sound_wolf_fast(float QueDel) {
		PlaySound(wolf_fast, QueDel);
	}
	public void sound_wolf_fast2(float QueDel) {
		PlaySound(wolf_fast2, QueDel);
	}
	public void sound_wolf_knock(float QueDel) {
		PlaySound(wolf_knock, QueDel);
	}
	public void sound_wolf_glasses(float QueDel) {
		PlaySound(wolf_glasses, QueDel);
	}
	public void sound_wolf_laugh(float QueDel) {
		PlaySound(wolf_laugh, QueDel);
	}
	public void sound_wolf_mutter(float QueDel) {
		PlaySound(wolf_mutter, QueDel);
	}
	public void sound_wolf_nose(float QueDel) {
		PlaySound(wolf_nose, QueDel);
	}
	public void sound_wolf_roar_big(float QueDel) {
		PlaySound(wolf_roar_big, QueDel);
	}
	public void sound_wolf_roar_small(float QueDel) {
		PlaySound(wolf_roar_small, QueDel);
	}
	public void sound_wolf_snorr(float QueDel) {
		PlaySound(wolf_snorr, QueDel);
	}
	public void sound_wolf_03_walk(float QueDel) {
		PlaySound(wolf_03_walk, QueDel);
	}
	public void sound_wolf_03_back(float QueDel) {
		PlaySound(wolf_03_back, QueDel);
	}
	public void sound_wolf_window(float QueDel) {
		PlaySound(wolf_window, QueDel);
	}
	public void sound_wolf_snorr2(float QueDel) {
		PlaySound(wolf_snorr2, QueDel);
	}
	public void sound_wolf_snorr3(float QueDel) {
		PlaySound(wolf_snorr3, QueDel);
	}
	//CAT
	public void sound_cat_land_forest(float QueDel) {
		PlaySound(cat_land_forest, QueDel);
	}
	public void sound_cat_land_house(float QueDel) {
		PlaySound(cat_land_house, QueDel);
	}
	public void sound_cat_lick(float QueDel) {
		PlaySound(cat_lick, QueDel);
	}
	public void sound_cat_meow_normal(float QueDel) {
		PlaySound(cat_meow_normal, QueDel);
	}
	public void sound_cat_meow_sad(float QueDel) {
		PlaySound(cat_meow_sad, QueDel);
	}
	public void sound_cat_purr(float QueDel) {
		PlaySound(cat_purr, QueDel);
	}
	public void sound_cat_run(float QueDel) {
		PlaySound(cat_run, QueDel);
	}
	public void sound_cat_scratch(float QueDel) {
		PlaySound(cat_scratch, QueDel);
	}
	public void sound_cat_tongue(float QueDel) {
		PlaySound(cat_tongue, QueDel);
	}
	public void sound_cat_walk_forest(float QueDel) {
		PlaySound(cat_walk_forest, QueDel);
	}
	public void sound_cat_walk_house(float QueDel) {
		PlaySound(cat_walk_house, QueDel);
	}
	//MOM
	public void sound_mom_apron(float QueDel) {
		PlaySound(mom_apron, QueDel);
	}
	public void sound_mom_curious(float QueDel) {
		PlaySound(mom_curious, QueDel);
	}
	public void sound_mom_scared(float QueDel) {
		PlaySound(mom_scared, QueDel);
	}
	public void sound_mom_shoes(float QueDel) {
		PlaySound(mom_shoes, QueDel);
	}
	//HUNTER
	public void sound_for_angry(float QueDel) {
		PlaySound(for_angry, QueDel);
	}
	public void sound_for_curious1(float QueDel) {
		PlaySound(for_curious1, QueDel);
	}
	public void sound_for_curious2(float QueDel) {
		PlaySound(for_curious2, QueDel);
	}
	public void sound_for_curious3(float QueDel) {
		PlaySound(for_curious3, QueDel);
	}
	public void sound_for_eat(float QueDel) {
		PlaySound(for_eat, QueDel);
	}
	public void sound_for_hat(float QueDel) {
		PlaySound(for_hat, QueDel);
	}
	public void sound_for_scared(float QueDel) {
		PlaySound(for_scared, QueDel);
	}
	public void sound_for_walk1(float QueDel) {
		PlaySound(for_walk1, QueDel);
	}
	public void sound_for_walk2(float QueDel) {
		PlaySound(for_walk2, QueDel);
	}
	public void sound_for_walk3(float QueDel) {
		PlaySound(for_walk3, QueDel);
	}
	//GRANDMA
	public void sound_grandma_creak(float QueDel) {
		PlaySound(grandma_creak, QueDel);
	}
	public void sound_grandma_curious(float QueDel) {
		PlaySound(grandma_curious, QueDel);
	}
	public void sound_grandma_effort(float QueDel) {
		PlaySound(grandma_effort, QueDel);
	}
	public void sound_grandma_shoe(float QueDel) {
		PlaySound(grandma_shoe, QueDel);
	}
	public void sound_grandma_shoe_place(float QueDel) {
		PlaySound(grandma_shoe_place, QueDel);
	}
	public void sound_grandma_tea(float QueDel) {
		PlaySound(grandma_tea, QueDel);
	}
	public void sound_grandma_melody(float QueDel) {
		// Random.Range with floats can return both bounds, and the int cast truncates. Values 0.0
		// to 0.9999 give 0, 1.0 to 1.9999 give 1, and 2.0 to 2.9999 give 2. The upper bound of
		// 2.9999 keeps m from ever being 3, so each melody is picked about a third of the time.
		int m = (int)UnityEngine.Random.Range(0.0f,2.9999f);
		// Exactly one of the three branches matches, because m is always 0, 1 or 2, so one melody
		// is requested per call.
		if (m == 0) {
			PlaySound(grandma_melody_01, QueDel);
		}
		if (m == 1) {
			PlaySound(grandma_melody_02, QueDel);
		}
		if (m == 2) {
			PlaySound(grandma_melody_03, QueDel);
		}
	}
	
	/// <summary>
	/// Fills the character fields once, when the scene starts. Every animation method below
	/// dereferences these fields, so calling one earlier uses whatever the Inspector held.
	/// </summary>
	void Start(){
		// Find matches by object name and returns null when no active object has that name. A
		// renamed or inactive character therefore leaves its field null, and the methods that use
		// it throw when called.
		Cat = GameObject.Find("CAT");
		CatSide = GameObject.Find("CATS");
		CatScared = GameObject.Find("CATR");
		Cat2 = GameObject.Find("CAT2");
		CatScared2 = GameObject.Find("CATR2");
		RedSmall = GameObject.Find("SMALL");
		Red = GameObject.Find("RED");
		RedSide = GameObject.Find("REDS");
		RedBack = GameObject.Find("REDB");
		Wolf = GameObject.Find("WOLF");
		WolfBed = GameObject.Find("WOLFB");
		Grand = GameObject.Find("GRAND");
		GrandBed = GameObject.Find("GRANDB");
		// The object named HUNTER is stored in For, and the For_ methods below drive it.
		For = GameObject.Find("HUNTER");
		Mom = GameObject.Find("MOM");
	}
	
	//–––––––––––––––––––
	// ANIMATIONS
	
	public void Red_StoryBasket() {
		// The busy guard is repeated in most Red methods. A new action starts only when none of
		// these ten clips is playing, so a call made during a running action is ignored instead of
		// cutting it off.
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			)
		{
			// Play with only a clip name stops the other clips on the same layer, so StoryBasket
			// replaces whatever idle clip was running.
			Red.animation.Play("StoryBasket");
			// The offset is the Inspector value QDelay, so tuning QDelay shifts every request that
			// passes it.
			sound_red_take_basket(QDelay);
		}
	}
	public void Red_BasketMove() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			)
		{
			Red.animation.Play("StoryBasket");
			// Uses the same guard, clip and sound as Red_StoryBasket, so either entry point
			// produces the same result.
			sound_red_take_basket(QDelay);
		}
	}
	public void Red_ShowBasket() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			)
		{
			// Starts ShowBasket with no sound. ShowBasket is in the guard itself, so repeat calls
			// are ignored until it ends.
			Red.animation.Play("ShowBasket");
		}
	}
	public void Red_Wave() {
		// Positive guard: Wave starts only from one of the three idle clips. Wave is not in the
		// ten-clip list, so Red_Jump and the other guarded actions can replace a running wave.
		if (Red.animation.IsPlaying("Idle")
		    || Red.animation.IsPlaying("Idle2")
		    || Red.animation.IsPlaying("Idle3"))
		{
			Red.animation.Play("Wave");
		}
	}
	public void Red_Jump() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			) {
			// Both sounds are requested before any clip starts, each with QDelay as its offset.
			sound_red_basket(QDelay);
			sound_red_land_forest(QDelay);
			Red.animation.Play("PutawayBasket");
			// PlayQueued in its default mode waits for the clips already running to complete. The
			// result is a chain: PutawayBasket, then Jump, then TakeBasket.
			Red.animation.PlayQueued("Jump");
			// The returned state is the queued TakeBasket instance, and it is kept in state.
			state = Red.animation.PlayQueued("TakeBasket");
		}
	}
	public void Red_Jump_House() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			) {
			sound_red_basket(0);
			// Unlike Red_Jump, the offsets here are fixed: 0 for the basket sound and 1.25 for the
			// house landing, instead of QDelay for both.
			sound_red_land_house(1.25f);
			Red.animation.Play("PutawayBasket");
			Red.animation.PlayQueued("Jump");
			state = Red.animation.PlayQueued("TakeBasket");
		}
	}
	public void Red_Ribbon() {
		if (Red.animation.IsPlaying("Idle")
		    || Red.animation.IsPlaying("Idle2")
		    || Red.animation.IsPlaying("Idle3"))
		{
			// Same three-step chain as Red_Jump, with Ribbon in the middle. It can only begin from
			// an idle clip.
			sound_red_basket(QDelay);
			Red.animation.Play("PutawayBasket");
			Red.animation.PlayQueued("Ribbon");
			state = Red.animation.PlayQueued("TakeBasket");
		}
	}
	public void Red_CuriousOne() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			)
		{
			// The curious sound is requested with 0.25 just before the clip starts. CuriousOne and
			// CuriousTwo share this guard and sound and differ only in the clip.
			sound_red_curious(0.25f);
			Red.animation.Play("CuriousOne");
		}
	}
	public void Red_CuriousTwo() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			)
		{
			sound_red_curious(0.25f);
			Red.animation.Play("CuriousTwo");
		}
	}
	public void Red_Clap() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			)
		{
			Red.animation.Play("Clap");
			// Clap passes 0 as its offset rather than QDelay.
			sound_red_clap(0);
		}
	}
	public void Red_Pet() {
		// The guard spans two characters, because Red and Cat are driven together. Red must be
		// free of its ten busy clips, and Cat must be free of MeowNormal, Scratch, Pet and Jump.
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet") &&
			!Cat.animation.IsPlaying("MeowNormal") &&
			!Cat.animation.IsPlaying("Scratch") &&
			!Cat.animation.IsPlaying("Pet") &&
			!Cat.animation.IsPlaying("Jump")
			)
		{
			// Both characters start Pet in the same frame. While it runs, Cat's Pet blocks
			// Cat_Meow, Cat_Scratch and Cat_Jump, and Red's Pet blocks the guarded Red actions.
			Red.animation.Play("Pet");
			Cat.animation.Play("Pet");
			sound_red_pet(1);
			// Four landing requests go out in this one call, with values 0.14, 0.5, 3.18 and 3.42.
			sound_cat_land_house(0.14f);
			sound_cat_land_house(0.5f);
			sound_cat_land_house(3.18f);
			sound_cat_land_house(3.42f);
		}
	}
	public void Red_Fondle() {
		// Red's guard plus Mom's Wave, Fondle and Shoes. Mom_Fondle has the same test and body, so
		// either character can start the shared Fondle.
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet") &&
			!Mom.animation.IsPlaying("Wave") &&
		    !Mom.animation.IsPlaying("Fondle") &&
		    !Mom.animation.IsPlaying("Shoes")
			)
		{
			// Mom and Red start Fondle together, and each then blocks the other's guarded actions
			// until it ends.
			Mom.animation.Play("Fondle");
			Red.animation.Play("Fondle");
		}
	}
	public void Red_Jump_07(){
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			){
			sound_cat_land_forest(1.1f);
			sound_cat_land_forest(1.1f);
			// Jump is in Red's own guard, so further calls are ignored while it plays.
			Red.animation.Play("Jump");
		}
	}
	public void Red_Ribbon07() {
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet")
			)
		{
			// Plays Ribbon directly, with no basket chain and no sound. Ribbon is not in the
			// guard, so a call during it passes the test. Play on a clip that is already playing
			// does not rewind it.
			Red.animation.Play("Ribbon");
		}
	}
	public void RedSide_Point() {
		if (RedSide.animation.IsPlaying("Idle")) {
			sound_red_curious(0);
			// Speed set on an AnimationState stays on that state, so every later Point on RedSide
			// also runs at 1.25 times its normal rate.
			RedSide.animation["Point"].speed=1.25f;
			RedSide.animation.Play("Point");
		}
	}
	public void RedSmall_Present() {
		// RedSmall has its own three-clip guard, separate from Red's. Present, Present2, Jump and
		// Wave01 all block one another through it.
		if (	!RedSmall.animation.IsPlaying("Present") &&
		    	!RedSmall.animation.IsPlaying("Wave") &&
		    	!RedSmall.animation.IsPlaying("Jump")
			)
		{
			RedSmall.animation.Play("Present");
			// Present uses a fixed 0.125, whereas Present2 passes QDelay. The two methods are
			// otherwise identical.
			sound_red_present(0.125f);
		}
	}
	public void RedSmall_Present2() {
		if (	!RedSmall.animation.IsPlaying("Present") &&
		    	!RedSmall.animation.IsPlaying("Wave") &&
		    	!RedSmall.animation.IsPlaying("Jump")
			)
		{
			RedSmall.animation.Play("Present");
			sound_red_present(QDelay);
		}
	}
	public void RedSmall_Head() {
		if (RedSmall.animation.IsPlaying("Idle") || RedSmall.animation.IsPlaying("Idle2")) {
			// A speed of 0.5 plays Head at half rate, so it takes twice its authored length. The
			// setting persists on the state for later plays.
			RedSmall.animation["Head"].speed=0.5f;
			RedSmall.animation.Play("Head");
			sound_red_melody(0.125f);
		}
	}
	public void RedSmall_Jump() {
		if (
			!RedSmall.animation.IsPlaying("Present") &&
			!RedSmall.animation.IsPlaying("Wave") &&
			!RedSmall.animation.IsPlaying("Jump")
			)
		{
			RedSmall.animation.Play("Jump");
			// The landing sound is requested with 0 as its offset.
			sound_red_land_house(0);
		}
	}
	public void RedSmall_Wave01() {
		if (
			!RedSmall.animation.IsPlaying("Present") &&
			!RedSmall.animation.IsPlaying("Wave") &&
			!RedSmall.animation.IsPlaying("Jump")
			)
		{
			RedSmall.animation.Play("Wave");
		}
	}
	/// <summary>
	/// Starts only from Idle and plays no sound. Wave01 instead runs unless Present, Wave or Jump
	/// is playing.
	/// </summary>
	public void RedSmall_Wave05() 
	{	if (RedSmall.animation.IsPlaying("Idle")) 
		{	RedSmall.animation.Play("Wave");
		}
	}
	public void RedSmall_Scared() {
		// Scared can only start from IdleScared, so this does nothing while RedSmall is in any
		// other clip.
		if (RedSmall.animation.IsPlaying("IdleScared")) {
			RedSmall.animation.Play("Scared");
			sound_red_scared(0);
		}
	}
	public void Cat_Meow() {
		// Cat's four-clip guard is shared with Cat_Scratch, Cat_Jump and both Pet methods, so each
		// of these blocks the others.
		if (
			!Cat.animation.IsPlaying("MeowNormal") &&
			!Cat.animation.IsPlaying("Scratch") &&
			!Cat.animation.IsPlaying("Pet") &&
			!Cat.animation.IsPlaying("Jump")
			)
		{
			Cat.animation.Play("MeowNormal");
			sound_cat_meow_normal(0);
		}
	}
	public void Cat_Scratch() {
		if (
			!Cat.animation.IsPlaying("MeowNormal") &&
			!Cat.animation.IsPlaying("Scratch") &&
			!Cat.animation.IsPlaying("Pet") &&
			!Cat.animation.IsPlaying("Jump")
			)
		{
			Cat.animation.Play("Scratch");
			// The scratch sound uses an offset of 1.5.
			sound_cat_scratch(1.5f);
		}
	}
	public void Cat_Lick() {
		if (Cat.animation.IsPlaying("Idle")) {
			// Lick plays at double speed from Idle, and that speed stays on the Lick state.
			Cat.animation["Lick"].speed=2;
			Cat.animation.Play("Lick");
			sound_cat_lick(0);
		}
	}
	public void Cat_Yawn() {
		if (Cat.animation.IsPlaying("Idle")) {
			// Yawn starts only from Idle and has no sound.
			Cat.animation.Play("Yawn");
		}
	}
	public void Cat_Pet() {
		// Cat_Pet repeats Red_Pet's two-character guard and body, so petting can be started from
		// either character.
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet") &&
			!Cat.animation.IsPlaying("MeowNormal") &&
			!Cat.animation.IsPlaying("Scratch") &&
			!Cat.animation.IsPlaying("Pet") &&
			!Cat.animation.IsPlaying("Jump")
			)
		{
			Red.animation.Play("Pet");
			Cat.animation.Play("Pet");
			sound_red_pet(1);
			sound_cat_land_house(0.14f);
			sound_cat_land_house(0.5f);
			sound_cat_land_house(3.18f);
			sound_cat_land_house(3.42f);
		}
	}
	public void Cat2_Tongue2() {
		// Cat2 checks only its own Tongue clip. Tongue runs at double speed, and the setting stays
		// on its state.
		if (!Cat2.animation.IsPlaying("Tongue")) {
			Cat2.animation["Tongue"].speed=2;
			Cat2.animation.Play("Tongue");
			sound_cat_tongue(0);
		}
	}
	public void Cat_Jump() {
		if (	!Cat.animation.IsPlaying("MeowNormal") &&
		    	!Cat.animation.IsPlaying("Scratch") &&
		    	!Cat.animation.IsPlaying("Pet") &&
		    	!Cat.animation.IsPlaying("Jump") )
		{
			Cat.animation.Play("Jump");
			// The landing sound uses 0.8 as its offset.
			sound_cat_land_forest(0.8f);
		}
	}
	public void CatScared_Meow_Sad() {
		// Any clip other than MeowSad lets this start. The sad meow is requested at 0.
		if (!CatScared.animation.IsPlaying("MeowSad")) {
			CatScared.animation.Play("MeowSad");
			sound_cat_meow_sad(0);
		}
	}
	public void CatScared_Shake() {
		// Shake starts only from Idle and has no sound.
		if (CatScared.animation.IsPlaying("Idle")) {
			CatScared.animation.Play("Shake");
		}
	}
	public void CatScared2_Lean() {
		// Lean on CatScared2 starts only from its Idle clip.
		if (CatScared2.animation.IsPlaying("Idle")) {
			CatScared2.animation.Play("Lean");
		}
	}
	public void Wolf_Lean() {
		// No guard here, so each call requests the sound again. Play on a clip that is already
		// running does not rewind it.
		sound_wolf_fast(0);
		Wolf.animation.Play("Lean");
	}
	public void Wolf_Laugh() {
		// Laugh is allowed only from IdleBack, not from other idle clips.
		if (Wolf.animation.IsPlaying("IdleBack")) {
			sound_wolf_laugh(0);
			Wolf.animation.Play("Laugh");
		}
	}
	public void Wolf_ComeOut() {
		// ComeOut blocks only itself. The walking sound is requested at 0.
		if (!Wolf.animation.IsPlaying("ComeOut")) {
			sound_wolf_03_walk(0);
			Wolf.animation.Play("ComeOut");
		}
	}
	public void Wolf_Point() {
		if (!Wolf.animation.IsPlaying("Point")) {
			Wolf.animation.Play("Point");
		}
	}
	public void Wolf_Nose() {
		// Nose is allowed only from IdleFront.
		if (Wolf.animation.IsPlaying("IdleFront")) {
			sound_wolf_nose(0);
			Wolf.animation.Play("Nose");
		}
	}
	public void Wolf_Walk04() {
		if (Wolf.animation.IsPlaying("Idle04")) {
			// Walk04 starts only from Idle04 and has no sound.
			Wolf.animation.Play("Walk04");
		}
	}
	public void Wolf_Knock() {
		if (!Wolf.animation.IsPlaying("Knock")) {
			sound_wolf_knock(0);
			// Knock runs at 1.1 times its normal rate, and that speed stays on its state.
			Wolf.animation["Knock"].speed = 1.1f;
			Wolf.animation.Play("Knock");
		}
	}
	public void Wolf_Enter(){
		if(!Wolf.animation.IsPlaying("Enter")){
			// Door sounds are requested at 0 for opening and 0.5 for closing, paired with the
			// Enter clip.
			sound_door_open(0);
			sound_door_close(0.5f);
			Wolf.animation.Play("Enter");
		}
	}
	public void Wolf_Close() {
		// No guard, so every call requests the laugh (2.675) and window (3.125) sounds again.
		Wolf.animation.Play("Close");
		sound_wolf_laugh(2.675f);
		sound_wolf_window(3.125f);
	}
	public void WolfBed_RoarSmall() {
		if (WolfBed.animation.IsPlaying("Idle")) {
			// RoarSmall plays at double speed, and only from Idle.
			WolfBed.animation["RoarSmall"].speed=2;
			WolfBed.animation.Play("RoarSmall");
			sound_wolf_roar_small(0);
		}
	}
	public void WolfBed_Cover() {
		// Cover is refused while Cover or RoarSmall is running. Its two sounds are both requested
		// at 0.
		if (!WolfBed.animation.IsPlaying("Cover") &&
		    !WolfBed.animation.IsPlaying("RoarSmall")) {
			WolfBed.animation.Play("Cover");
			sound_wolf_angry_big(0);
			sound_hedge_jump(0f);
		}
	}
	public void WolfBed_Sleep() {
		// Sleep, Glasses and Clock all require Idle2. Starting any of them replaces Idle2, so none
		// of the others can start until WolfBed is back in Idle2.
		if (WolfBed.animation.IsPlaying("Idle2")) {
			sound_wolf_mutter(0);
			WolfBed.animation.Play("Sleep");
		}
	}
	public void WolfBed_Glasses() {
		if (WolfBed.animation.IsPlaying("Idle2")) {
			sound_wolf_mutter(0);
			WolfBed.animation.Play("Glasses");
		}
	}
	public void WolfBed_Clock() {
		if (WolfBed.animation.IsPlaying("Idle2")) {
			WolfBed.animation.Play("Clock");
			// Nine sound requests are issued in one call. Their values run from 0 for the clock to
			// 6.1 for the last fast sound, and three hits fall at 4.32, 4.72 and 5.02.
			sound_wolf_clock(0);
			sound_wolf_angry_big2(.8f);
			sound_wolf_roar_big2(.8f);
			sound_wolf_glasses(.9f);
			sound_wolf_fast2(2.68f);
			sound_wolf_hit(4.32f);
			sound_wolf_hit(4.72f);
			sound_wolf_hit(5.02f);
			sound_wolf_fast2(6.1f);
		}
	}
	public void Mom_StoryBasket() {
		// StoryBasket on Mom starts only from IdleBasket and has no sound.
		if (Mom.animation.IsPlaying("IdleBasket")) {
			Mom.animation.Play("StoryBasket");
		}
	}
	public void Mom_Wave() {
		// Mom_Wave also refuses while StoryBasket plays, a check that Mom_Shoes and the Fondle
		// guards do not make.
		if (!Mom.animation.IsPlaying("Wave") && 
		    !Mom.animation.IsPlaying("Fondle") &&
		    !Mom.animation.IsPlaying("Shoes") &&
		    !Mom.animation.IsPlaying("StoryBasket")) {
			Mom.animation.Play("Wave");
		}
	}
	public void Mom_Apron() {
		if (Mom.animation.IsPlaying("Idle")) {
			// Apron runs at double speed, and its sound uses QDelay.
			Mom.animation["Apron"].speed=2;
			Mom.animation.Play("Apron");
			sound_mom_apron(QDelay);
		}
	}
	public void Mom_Fondle() {
		// Same test and body as Red_Fondle.
		if (
			!Red.animation.IsPlaying("StoryBasket") &&
			!Red.animation.IsPlaying("ShowBasket") &&
			!Red.animation.IsPlaying("TakeBasket") &&
			!Red.animation.IsPlaying("PutawayBasket") &&
			!Red.animation.IsPlaying("Jump") &&
			!Red.animation.IsPlaying("CuriousOne") &&
			!Red.animation.IsPlaying("CuriousTwo") &&
			!Red.animation.IsPlaying("Clap") &&
			!Red.animation.IsPlaying("Fondle") &&
			!Red.animation.IsPlaying("Pet") &&
			!Mom.animation.IsPlaying("Wave") &&
			!Mom.animation.IsPlaying("Fondle") &&
			!Mom.animation.IsPlaying("Shoes"))
		{
			Mom.animation.Play("Fondle");
			Red.animation.Play("Fondle");
		}
	}
	public void Mom_Scared() {
		// Scared on Mom starts only from IdleScared, with its sound at 0.1.
		if (Mom.animation.IsPlaying("IdleScared")) {
			Mom.animation.Play("Scared");
			sound_mom_scared(0.1f);
		}
	}
	public void Mom_Shoes() {
		// This guard lacks StoryBasket, so Shoes can replace a running StoryBasket.
		if (!Mom.animation.IsPlaying("Wave") && 
		    !Mom.animation.IsPlaying("Fondle") &&
		    !Mom.animation.IsPlaying("Shoes"))
		{
			Mom.animation.Play("Shoes");
			// Six shoe requests at 0, 0.5, 1, 1.5, 2 and 3.5, followed by one curious request at
			// 0.4.
			sound_mom_shoes(0);
			sound_mom_shoes(.5f);
			sound_mom_shoes(1f);
			sound_mom_shoes(1.5f);
			sound_mom_shoes(2.0f);
			sound_mom_shoes(3.5f);
			sound_mom_curious(0.4f);
		}
	}
	public void For_Walk1() {
		// No guard, so each call requests all four sounds again. The values -2, -1 and 0 are
		// forwarded unchanged, and how Toolbox treats a value below zero is decided there.
		sound_red_land_forest(-2.0f);
		sound_red_land_forest(-1.0f);
		sound_red_land_forest(-0.0f);
		sound_for_curious1(3.6f);
		
		For.animation.Play("Walk1");
		// Curious is queued to run after Walk1 completes.
		For.animation.PlayQueued("Curious");
	}
	public void For_Walk2() {
		// Walk2 has the same three landing requests as Walk1 but no curious sound and nothing
		// queued.
		For.animation.Play("Walk2");
		sound_red_land_forest(-2.0f);
		sound_red_land_forest(-1.0f);
		sound_red_land_forest(-0.0f);
	}
	public void For_Walk3() {
		// No guard, so each call requests the walk sound again at 0.
		For.animation.Play("Walk3");
		sound_for_walk3(0);
	}
	public void For_Pipe1() {
		// Pipe1 and Curious require the clip named Idle1, while Look, Move and Pipe3 require the
		// one named Idle.
		if (For.animation.IsPlaying("Idle1")) {
			For.animation.Play("Pipe1");
		}
	}
	public void For_Curious() {
		if (For.animation.IsPlaying("Idle1")) {
			For.animation.Play("Curious");
			sound_for_curious2(QDelay);
		}
	}
	public void For_Angry() {
		// Angry is refused while Pipe2, Angry itself or any of the three walk clips is running.
		if (!For.animation.IsPlaying("Pipe2") &&
		    !For.animation.IsPlaying("Angry") &&
		    !For.animation.IsPlaying("Walk1") &&
		    !For.animation.IsPlaying("Walk2") &&
		    !For.animation.IsPlaying("Walk3")) {
			For.animation.Play("Angry");
			sound_for_angry(0);
		}
	}
	public void For_Pipe2() {
		// Pipe2 and Angry are mutually exclusive through this test and the one in For_Angry.
		if (!For.animation.IsPlaying("Pipe2") && !For.animation.IsPlaying("Angry")) {
			For.animation.Play("Pipe2");
		}
	}
	public void For_Eat() {
		// Eat and Mustaches block each other. The eat sound is requested at 1.4.
		if (!For.animation.IsPlaying("Mustaches") &&
		    !For.animation.IsPlaying("Eat")) {
			For.animation.Play("Eat");
			sound_for_eat(1.4f);
		}
	}
	public void For_Look() {
		// Look starts only from Idle and has no sound.
		if (For.animation.IsPlaying("Idle")) {
			For.animation.Play("Look");
		}
	}
	public void For_Move() {
		// Move starts only from Idle and has no sound.
		if (For.animation.IsPlaying("Idle")) {
			For.animation.Play("Move");
		}
	}
	public void For_Mustaches() {
		if (!For.animation.IsPlaying("Mustaches") &&
		    !For.animation.IsPlaying("Eat")) { 
			For.animation.Play("Mustaches");
			// The curious sound is requested at 0.55 and the hat sound at 0.
			sound_for_curious3(0.55f);
			sound_for_hat(0);
		}
	}
	public void For_Pipe3() {
		// Pipe3 starts only from Idle.
		if (For.animation.IsPlaying("Idle")) {
			For.animation.Play("Pipe3");
		}
	}
	public void Grand_Idle() {
		// isPlaying with no name is true while any clip runs, so Idle starts only when Grand is
		// completely still.
		if (!Grand.animation.isPlaying) {
			Grand.animation.Play("Idle");
			sound_grandma_creak(QDelay);
		}
	}
	public void Grand_Wave() {
		// Wave and Glasses block each other. Both request the creak with QDelay.
		if (!Grand.animation.IsPlaying("Wave") &&
		    !Grand.animation.IsPlaying("Glasses")) {
			Grand.animation.Play("Wave");
			sound_grandma_creak(QDelay);
		}
	}
	public void Grand_Glasses() {
		if (!Grand.animation.IsPlaying("Wave") &&
		    !Grand.animation.IsPlaying("Glasses")) {
			Grand.animation.Play("Glasses");
			sound_grandma_creak(QDelay);
		}
	}
	public void Grand_Melody() {
		// Melody starts only from Idle. The sound comes from sound_grandma_melody, which picks one
		// of three assets at random.
		if (Grand.animation.IsPlaying("Idle")) {
			Grand.animation.Play("Melody");
			sound_grandma_melody(0);
		}
	}
	public void Grand_ShoePlace() {
		// Plays no clip. It only requests a landing sound with QDelay, and only while Effort is
		// running.
		if (Grand.animation.IsPlaying("Effort")) {
			sound_cat_land_house(QDelay);
		}
	}
	public void Grand_Tea() {
		// Tea blocks only itself. The two tea sounds are requested at 1 and 4.54.
		if (!Grand.animation.IsPlaying("Tea")) {
			Grand.animation.Play("Tea");
			sound_grandma_tea(1);
			sound_grandma_tea(4.54f);
		}
	}
	public void Grand_Chair() {
		// Moves from IdleTwo to ChairThree, with creak requests at 0.5, 2.75 and 5.0.
		if (Grand.animation.IsPlaying("IdleTwo")) {
			Grand.animation.Play("ChairThree");
			sound_grandma_creak(0.5f);
			sound_grandma_creak(2.75f);
			sound_grandma_creak(5.0f);
		}
	}
	public void GrandBed_CuriousOne() {
		// No guard, so every call requests the curious sound again at 0.5.
		GrandBed.animation.Play("CuriousOne");
		sound_grandma_curious(.5f);
	}
	public void GrandBed_Glasses() {
		if (!GrandBed.animation.IsPlaying("Glasses")) {
			// The values 0.25 and -2 are forwarded unchanged, before the Glasses clip starts.
			sound_grandma_curious(.25f);
			sound_snowman_carrot(-2);
			GrandBed.animation.Play("Glasses");
		}
	}
	public void GrandBed_Melody() {
		if (GrandBed.animation.IsPlaying("Idle")) {
			// Melody on GrandBed starts only from Idle. The random melody is requested at 0, just
			// before the clip starts.
			sound_grandma_melody(0);
			GrandBed.animation.Play("Melody");
		}
	}
}
