// Story pages 01-03: the objects Scene01/02/03 and their animals look up, with the clips whose length, wrap mode or
// events their flow relies on, the text clip's story events, the parchment and the navigation buttons.
using UnityEngine;

/// <summary>
/// Each page method is registered under the scene name its [Scene] attribute gives, and it takes no
/// arguments and returns nothing.
/// </summary>
public static class Pages13
{
	/// Page 01: grandmother gives Little Red the hood; a tap on grandma's foot drops her shoe, drag it back to her.
	[Scene("01_scene")]
	static void Page01()
	{
		Make.Camera();
		Page.Sounds();
		// The text clip reads from 1 s to 22 s, and the text splits into 28 words, so WordIndex
		// climbs from 0 at 1 s to 28 at 22 s, about 1.33 words a second. The script is added to
		// the SceneManager object that Page.Manager returns, and only its textAnimID and
		// fadeTexture are set here.
		Make.Add<Scene01>(Page.Manager<Scene01>(AnimIDs.scene01_text,
			"Once upon a time there was a little girl. Her grandmother gave her a red riding hood, and from then on everyone called her Little Red Riding Hood.",
			1f, 22f, 9f, "Story01_Present", 25f, "Story_End", 27f, "Story_Next_Scene"),
			s => { s.textAnimID = AnimIDs.scene01_text; s.fadeTexture = Page.Black; });
		Page.Buttons();
		// GRAND is kept in a variable for two reasons: the two Kapec objects below are its
		// children, and it joins the clicked objects in the loop further down.
		GameObject grand = Make.Part("GRAND", 2.5f, 0.3f, 0f, 2f, 3f, true, "ShoeDrop:2C Idle:3 Effort:2");
		Make.Obj("Kapec_gora_lewy1", 2.2f, -1.1f, -0.1f, grand);
		Make.Obj("Kapec_srodek_lewy1", 2.6f, -1.1f, -0.1f, grand);
		// SHOE marks the place the shoe goes back to. It has its own box and Scene01_ShoePlace,
		// apart from the dropped shoe.
		GameObject place = Make.Obj("SHOE", 2.4f, -1.1f, -0.1f);
		Make.Box(place, 0.8f, 0.5f, true);
		Make.Add<Scene01_ShoePlace>(place);
		// The shoe is one object with a box and a kinematic body. The two shoe sprites are its
		// children, so they move with it.
		GameObject shoe = Make.Obj("ShoeDrop", 0.8f, -2.3f, -0.2f);
		Make.Box(shoe, 0.8f, 0.4f);
		Make.Add<Rigidbody2D>(shoe, r => r.isKinematic = true);
		Make.Sprite(Make.Obj("Shoe1", 0.6f, -2.3f, -0.2f, shoe), "shoe", 0.4f, 0.3f);
		Make.Sprite(Make.Obj("Shoe2", 1f, -2.3f, -0.2f, shoe), "shoe", 0.4f, 0.3f);
		Make.Add<Scene01_Shoe>(shoe);
		// Every object in this array gets Scene01_Clicked. GRAND is reused from above, not built a
		// second time.
		foreach (GameObject go in new[] { grand, Make.Part("SMALL", -0.8f, -0.4f, 0f, 1.2f, 2.4f, true, "Idle:2 Idle2:2 Present:2"),
			Make.Part("MOM", -3f, 0.3f, 0f, 1.6f, 3.2f, true, "Idle:3"), Make.Part("CAT2", -2.2f, -2.2f, 0f, 1.2f, 0.8f, true, "Idle:2") })
			Make.Add<Scene01_Clicked>(go);
		GameObject present = Make.Part("PRESENT", -0.3f, -0.9f, -0.1f, 0.5f, 0.5f, true, "");
		Make.Add<Scene01_Clicked>(present);
		// SMALL2 keeps its clip, but its collider is switched off, so it takes no taps.
		Make.Part("SMALL2", 4.2f, 1.8f, 0f, 0.6f, 0.8f, true, "Idle:3").collider2D.enabled = false;
		GameObject mouse = Make.Part("Mouse", 4.3f, -2.2f, 0f, 0.6f, 0.4f, true, "Idle:2 Interactive:1.5 Interactive2:1.5");
		Make.Add<AudioSource>(mouse);
		// The squeak clip is set on the script itself, and its Countdown starts at 4 seconds.
		Make.Add<Scene01_Mouse>(mouse, m => { m.Countdown = 4f; m.Clip1 = new SoundAssetM { clip = new AudioClip("mouse_squeak", 0.5f) }; });
		Make.Add<Scene01_Candle>(Make.Part("Candle", -4.3f, 1.6f, 0f, 0.3f, 0.8f, true, "Scene05_CandleOff:1"));
		// Make.Anim's result has the Snow object as its gameObject, so Scene01_Snow sits on the
		// same object as the 8 s looping clip.
		Make.Add<Scene01_Snow>(Make.Anim(Make.Obj("Snow", 0f, 2.5f, 1f), false, Make.Clip("Scene01_Snow", 8f, WrapMode.Loop)).gameObject);
	}

	/// Page 02: mother gives Little Red the basket; birds, a butterfly, the hedgehog, the moles and the chimney smoke.
	[Scene("02_scene")]
	static void Page02()
	{
		Make.Camera();
		Page.Sounds();
		// The text has 32 words, read from 1 s to 24 s, so WordIndex reaches 32 at 24 s. Story_End
		// and Story_Next_Scene come at 27 s and 29 s, after the reading ends.
		Make.Add<Scene02>(Page.Manager<Scene02>(AnimIDs.scene02_text,
			"One day her mother said: here is a basket with cake and wine. Take it to your grandmother, she is ill and weak. Go straight and do not stray from the path.",
			1f, 24f, 3f, "Story01_Cat", 8f, "Story02_Basket", 27f, "Story_End", 29f, "Story_Next_Scene"),
			s => { s.textAnimID = AnimIDs.scene02_text; s.fadeTexture = Page.Black; });
		Page.Buttons();
		foreach (GameObject go in new[] {
			Make.Part("RED", -0.5f, -0.3f, 0f, 1.2f, 2.6f, true, "StoryBasket:2 PutawayBasket:1.2 Jump:1 TakeBasket:1"),
			Make.Part("MOM", -2.5f, 0.2f, 0f, 1.6f, 3.2f, true, "StoryBasket:2 IdleBasket:3"), Make.Part("CAT", 1f, -2f, 0f, 1.2f, 0.8f, true, "Idle:2") })
			Make.Add<Scene02_Clicked>(go);
		// These are two separate basket sprites, one beside MOM (x -2.5) and one beside RED (x
		// -0.5).
		Make.Sprite(Make.Obj("MomBasket", -2f, -0.5f, -0.1f), "basket", 0.6f, 0.5f);
		Make.Sprite(Make.Obj("BasketFix", -0.2f, -0.8f, -0.1f), "basket", 0.6f, 0.5f);

		GameObject bird = Make.Part("Bird", -4f, 2.8f, 0f, 0.5f, 0.4f, true, "Idle:2 Interactive:1.5");
		// The bird's AudioSource gets its clip here, while Scene02_Bird only gets a 5 s Countdown.
		Make.Add<AudioSource>(bird, a => a.clip = new AudioClip("bird_sing_crazy", 1f));
		Make.Add<Scene02_Bird>(bird, b => b.Countdown = 5f);
		Make.Add<Scene02_Bird1>(Make.Part("Bird1", 3.8f, 2.9f, 0f, 0.5f, 0.4f, true, "Idle:2 Random:1.5 Interactive:1.5"));
		// ButterflyAway is only a position marker, handed to the butterfly's script as
		// ActualLocationObject.
		GameObject away = Make.Obj("ButterflyAway", -3.5f, 3.4f, 0f);
		Make.Add<Scene02_Butterfly>(Make.Part("Butterfly", -3.8f, -1.5f, 0f, 0.4f, 0.4f, true, "Idle1:2 Away1:1"), b => b.ActualLocationObject = away);
		GameObject cloud = Make.Obj("Cloud", -5f, 3.2f, 1f);
		Make.Sprite(cloud, "cloud", 2f, 1f);
		Make.Anim(cloud, false, Make.Clip("Cloud", 40f, WrapMode.Loop));
		Make.Add<Cloud>(cloud, c => { c.Cloud1 = Make.Sprite("cloud1", 2f, 1f); c.CloudType = 1; c.Countdown = 1f; c.AnimationSpeed = 1f; });

		Make.Add<Scene02_Hedgehog>(Make.Obj("HedgehogMain"));
		// HGBackPlane is scaled to 0.6 and sits at the hedgehog's start position (3.8, 0.2).
		// HGFirstPlane and HedgeScared mark two more places in front (z -0.3).
		Make.Obj("HGBackPlane", 3.8f, 0.2f, 0.5f).transform.localScale = Vector3.one * 0.6f;
		Make.Obj("HGFirstPlane", 2.8f, -1.8f, -0.3f);
		Make.Obj("HedgeScared", 4.6f, -1f, -0.3f).tag = "HedgeScared";
		Make.Add<Scene02_HedgehogCol>(Make.Part("Hedgehog", 3.8f, 0.2f, 0f, 0.8f, 0.5f, true, "Idle:4C Run:1.5C"));

		Make.Add<Scene02_Mole>(Make.Obj("MoleMain"));
		Make.Add<Scene02_Mole1>(Make.Part("Mole1", 1.8f, -3f, 0f, 0.6f, 0.6f, true, "Enter:1C Enter2:1C Exit:1C Idle:2"));
		Make.Add<Scene02_Mole2>(Make.Part("Mole2", 3.2f, -3f, 0f, 0.6f, 0.6f, true, "Enter:1C Enter2:1C Exit:1C Idle:2"));

		// smoke1 to smoke8 all get a 3 s looping clip of one name. Only smoke1 passes true, as the
		// SceneManager's text clip does; the rest pass false, as the parchment's clip does.
		for (int i = 1; i <= 8; i++)
			Make.Anim(Make.Obj("smoke" + i, 1.5f, 2.2f, 1f), i == 1, Make.Clip("Scene02_Smoke1", 3f, WrapMode.Loop));
		Make.Add<Scene02_Smoke>(Make.Obj("Smoke"));
	}

	/// Page 03: in the forest the wolf leans out and sends Little Red for flowers; give the rabbit its carrot.
	[Scene("03_scene")]
	static void Page03()
	{
		Make.Camera();
		Page.Sounds();
		// The text has 29 words, read from 1 s to 28 s. The story events at 6, 10, 14, 18 and 24 s
		// follow the order of the WOLF clips Lean, Laugh, ComeOut and Point, then REDB's Flowers.
		Make.Add<Scene03>(Page.Manager<Scene03>(AnimIDs.scene03_text,
			"Little Red Riding Hood went into the forest. There she met the wolf. He said: look at the pretty flowers all around! Why not pick some for your grandmother?",
			1f, 28f, 6f, "Story02_WolfLean", 10f, "Story03_WolfLaugh", 14f, "Story04_WolfComeOut", 18f, "Story05_WolfPoint", 24f, "Story06_RedFlowers", 30f, "Story_End", 32f, "Story_Next_Scene"),
			s => { s.textAnimID = AnimIDs.scene03_text; s.fadeTexture = Page.Black; });
		Page.Buttons();
		foreach (GameObject go in new[] { Make.Part("REDS", -1f, -0.5f, 0f, 1.2f, 2.6f, true, "Walk03:3 Idle:2"), Make.Part("CAT", -2.2f, -2f, 0f, 1.2f, 0.8f, true, "Idle:2"),
			Make.Part("WOLF", 1.5f, 0.3f, 0f, 1.6f, 2.8f, true, "Lean:2 Laugh:1.5 ComeOut:2 Point:1.5 IdleBack:2 IdleFront:2") })
			Make.Add<Scene03_Clicked>(go);
		// REDB stands on the same spot as REDS but holds only Flowers. REDB and CATS have their
		// colliders off, so they take no taps.
		Make.Part("REDB", -1f, -0.5f, 0f, 1.2f, 2.6f, true, "Flowers:4").collider2D.enabled = false;
		Make.Part("CATS", -3.5f, -2f, 0f, 1.2f, 0.8f, true, "Walk03:3C").collider2D.enabled = false;

		GameObject rabbit = Make.Part("RabbitBMAIN", 3.3f, -1.8f, 0f, 1f, 1f, true, "Idle:2 Random:2 Carrot:1 Eat:2");
		// The rabbit's box is made a trigger, and its script is handed the rabbit object itself.
		rabbit.collider2D.isTrigger = true;
		Make.Add<Scene03_RabbitB>(rabbit, r => r.Object = rabbit);
		// The carrot gets a kinematic body, like the page 01 shoe, and its script is handed the
		// rabbit rather than the carrot.
		GameObject carrot = Make.Part("Carrot", -4f, -2.6f, -0.5f, 0.6f, 0.3f, true, "");
		Make.Add<Rigidbody2D>(carrot, r => r.isKinematic = true);
		Make.Add<Scene03_Carrot>(carrot, c => c.Object = rabbit);

		GameObject bird = Make.Part("GreenBird", -3.8f, 2.6f, 0f, 0.5f, 0.4f, true, "Idle:2 Random:1.5 Interactive:2");
		// Each of these four scripts is handed its own object through Object.
		Make.Add<Scene03_GreenBird>(bird, b => b.Object = bird);
		GameObject squirrel = Make.Part("Squirrell", 4f, 1.2f, 0f, 0.6f, 0.6f, true, "Idle:2 Random:1.5 Interactive:1.5");
		Make.Add<Scene03_Squirrell>(squirrel, b => b.Object = squirrel);
		GameObject owl = Make.Part("Owl", 3.2f, 2.6f, 0f, 0.6f, 0.7f, true, "Idle1:2 Interactive1:4");
		Make.Add<Scene03_Owl>(owl, b => b.Object = owl);
		GameObject sun = Make.Part("Sun", 0f, 3.2f, 0f, 1f, 1f, true, "Idle:3 UpDown:2");
		Make.Add<Scene03_Sun>(sun, b => b.Object = sun);
		// The two leaves differ only in position and in their Min and Max values: 1 to 4 for Leaf,
		// 2 to 6 for Leaf2.
		Make.Add<Leaf>(Make.Anim(Make.Obj("Leaf", 2f, 3f, 1f), false, Make.Clip("Leaf", 5f)).gameObject, l => { l.Min = 1f; l.Max = 4f; });
		Make.Add<Leaf2>(Make.Anim(Make.Obj("Leaf2", -2f, 3f, 1f), false, Make.Clip("Leaf2", 5f)).gameObject, l => { l.Min = 2f; l.Max = 6f; });
	}
}
