// Story pages 01-03: the objects Scene01/02/03 and their animals look up, with the clips whose length, wrap mode or
// events their flow relies on, the text clip's story events, the parchment and the navigation buttons.
using UnityEngine;

public static class Pages13
{
	static AnimationClip Clip(string name, float length, WrapMode wrap = WrapMode.Once) { return Make.Clip(name, length, wrap); }

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// Page 01: grandmother gives Little Red the hood; a tap on grandma's foot drops her shoe, drag it back to her.
	[Scene("01_scene")]
	static void Page01()
	{
		Make.Camera();
		Page.Sounds();
		Make.Add<Scene01>(Page.Manager<Scene01>(AnimIDs.scene01_text,
			"Once upon a time there was a little girl. Her grandmother gave her a red riding hood, and from then on everyone called her Little Red Riding Hood.",
			1f, 22f, 9f, "Story01_Present", 25f, "Story_End", 27f, "Story_Next_Scene"),
			s => { s.textAnimID = AnimIDs.scene01_text; s.fadeTexture = Page.Black; });
		Page.Buttons();
		GameObject grand = Page.Actor("GRAND", 2.5f, 0.3f, 2f, 3f, Clip("ShoeDrop", 2f, WrapMode.ClampForever), Clip("Idle", 3f), Clip("Effort", 2f));
		Make.Obj("Kapec_gora_lewy1", 2.2f, -1.1f, -0.1f, grand);
		Make.Obj("Kapec_srodek_lewy1", 2.6f, -1.1f, -0.1f, grand);
		GameObject place = Make.Obj("SHOE", 2.4f, -1.1f, -0.1f);
		Make.Box(place, 0.8f, 0.5f, true);
		Add<Scene01_ShoePlace>(place);
		GameObject shoe = Make.Obj("ShoeDrop", 0.8f, -2.3f, -0.2f);
		Make.Box(shoe, 0.8f, 0.4f);
		Make.Add<Rigidbody2D>(shoe, r => r.isKinematic = true);
		Make.Sprite(Make.Obj("Shoe1", 0.6f, -2.3f, -0.2f, shoe), "shoe", 0.4f, 0.3f);
		Make.Sprite(Make.Obj("Shoe2", 1f, -2.3f, -0.2f, shoe), "shoe", 0.4f, 0.3f);
		Add<Scene01_Shoe>(shoe);
		foreach (GameObject go in new[] { grand, Page.Actor("SMALL", -0.8f, -0.4f, 1.2f, 2.4f, Clip("Idle", 2f), Clip("Idle2", 2f), Clip("Present", 2f)),
			Page.Actor("MOM", -3f, 0.3f, 1.6f, 3.2f, Clip("Idle", 3f)), Page.Actor("CAT2", -2.2f, -2.2f, 1.2f, 0.8f, Clip("Idle", 2f)) })
			Add<Scene01_Clicked>(go);
		GameObject present = Page.Actor("PRESENT", -0.3f, -0.9f, 0.5f, 0.5f);
		present.transform.position += Vector3.back * 0.1f;
		Add<Scene01_Clicked>(present);
		Page.Actor("SMALL2", 4.2f, 1.8f, 0.6f, 0.8f, Clip("Idle", 3f)).collider2D.enabled = false;
		GameObject mouse = Page.Actor("Mouse", 4.3f, -2.2f, 0.6f, 0.4f, Clip("Idle", 2f), Clip("Interactive", 1.5f), Clip("Interactive2", 1.5f));
		Add<AudioSource>(mouse);
		Make.Add<Scene01_Mouse>(mouse, m => { m.Countdown = 4f; m.Clip1 = new SoundAssetM { clip = new AudioClip("mouse_squeak", 0.5f) }; });
		Add<Scene01_Candle>(Page.Actor("Candle", -4.3f, 1.6f, 0.3f, 0.8f, Clip("Scene05_CandleOff", 1f)));
		Add<Scene01_Snow>(Make.Anim(Make.Obj("Snow", 0f, 2.5f, 1f), false, Clip("Scene01_Snow", 8f, WrapMode.Loop)).gameObject);
	}

	/// Page 02: mother gives Little Red the basket; birds, a butterfly, the hedgehog, the moles and the chimney smoke.
	[Scene("02_scene")]
	static void Page02()
	{
		Make.Camera();
		Page.Sounds();
		Make.Add<Scene02>(Page.Manager<Scene02>(AnimIDs.scene02_text,
			"One day her mother said: here is a basket with cake and wine. Take it to your grandmother, she is ill and weak. Go straight and do not stray from the path.",
			1f, 24f, 3f, "Story01_Cat", 8f, "Story02_Basket", 27f, "Story_End", 29f, "Story_Next_Scene"),
			s => { s.textAnimID = AnimIDs.scene02_text; s.fadeTexture = Page.Black; });
		Page.Buttons();
		foreach (GameObject go in new[] {
			Page.Actor("RED", -0.5f, -0.3f, 1.2f, 2.6f, Clip("StoryBasket", 2f), Clip("PutawayBasket", 1.2f), Clip("Jump", 1f), Clip("TakeBasket", 1f)),
			Page.Actor("MOM", -2.5f, 0.2f, 1.6f, 3.2f, Clip("StoryBasket", 2f), Clip("IdleBasket", 3f)), Page.Actor("CAT", 1f, -2f, 1.2f, 0.8f, Clip("Idle", 2f)) })
			Add<Scene02_Clicked>(go);
		Make.Sprite(Make.Obj("MomBasket", -2f, -0.5f, -0.1f), "basket", 0.6f, 0.5f);
		Make.Sprite(Make.Obj("BasketFix", -0.2f, -0.8f, -0.1f), "basket", 0.6f, 0.5f);

		GameObject bird = Page.Actor("Bird", -4f, 2.8f, 0.5f, 0.4f, Clip("Idle", 2f), Clip("Interactive", 1.5f));
		Make.Add<AudioSource>(bird, a => a.clip = new AudioClip("bird_sing_crazy", 1f));
		Make.Add<Scene02_Bird>(bird, b => b.Countdown = 5f);
		Add<Scene02_Bird1>(Page.Actor("Bird1", 3.8f, 2.9f, 0.5f, 0.4f, Clip("Idle", 2f), Clip("Random", 1.5f), Clip("Interactive", 1.5f)));
		GameObject away = Make.Obj("ButterflyAway", -3.5f, 3.4f, 0f);
		Make.Add<Scene02_Butterfly>(Page.Actor("Butterfly", -3.8f, -1.5f, 0.4f, 0.4f, Clip("Idle1", 2f), Clip("Away1", 1f)), b => b.ActualLocationObject = away);
		GameObject cloud = Make.Obj("Cloud", -5f, 3.2f, 1f);
		Make.Sprite(cloud, "cloud", 2f, 1f);
		Make.Anim(cloud, false, Clip("Cloud", 40f, WrapMode.Loop));
		Make.Add<Cloud>(cloud, c => { c.Cloud1 = Make.Sprite("cloud1", 2f, 1f); c.CloudType = 1; c.Countdown = 1f; c.AnimationSpeed = 1f; });

		Add<Scene02_Hedgehog>(Make.Obj("HedgehogMain"));
		Make.Obj("HGBackPlane", 3.8f, 0.2f, 0.5f).transform.localScale = Vector3.one * 0.6f;
		Make.Obj("HGFirstPlane", 2.8f, -1.8f, -0.3f);
		Make.Obj("HedgeScared", 4.6f, -1f, -0.3f).tag = "HedgeScared";
		Add<Scene02_HedgehogCol>(Page.Actor("Hedgehog", 3.8f, 0.2f, 0.8f, 0.5f, Clip("Idle", 4f, WrapMode.ClampForever), Clip("Run", 1.5f, WrapMode.ClampForever)));

		Add<Scene02_Mole>(Make.Obj("MoleMain"));
		Add<Scene02_Mole1>(Page.Actor("Mole1", 1.8f, -3f, 0.6f, 0.6f, Clip("Enter", 1f, WrapMode.ClampForever), Clip("Enter2", 1f, WrapMode.ClampForever), Clip("Exit", 1f, WrapMode.ClampForever), Clip("Idle", 2f)));
		Add<Scene02_Mole2>(Page.Actor("Mole2", 3.2f, -3f, 0.6f, 0.6f, Clip("Enter", 1f, WrapMode.ClampForever), Clip("Enter2", 1f, WrapMode.ClampForever), Clip("Exit", 1f, WrapMode.ClampForever), Clip("Idle", 2f)));

		for (int i = 1; i <= 8; i++)
			Make.Anim(Make.Obj("smoke" + i, 1.5f, 2.2f, 1f), i == 1, Clip("Scene02_Smoke1", 3f, WrapMode.Loop));
		Add<Scene02_Smoke>(Make.Obj("Smoke"));
	}

	/// Page 03: in the forest the wolf leans out and sends Little Red for flowers; give the rabbit its carrot.
	[Scene("03_scene")]
	static void Page03()
	{
		Make.Camera();
		Page.Sounds();
		Make.Add<Scene03>(Page.Manager<Scene03>(AnimIDs.scene03_text,
			"Little Red Riding Hood went into the forest. There she met the wolf. He said: look at the pretty flowers all around! Why not pick some for your grandmother?",
			1f, 28f, 6f, "Story02_WolfLean", 10f, "Story03_WolfLaugh", 14f, "Story04_WolfComeOut", 18f, "Story05_WolfPoint", 24f, "Story06_RedFlowers", 30f, "Story_End", 32f, "Story_Next_Scene"),
			s => { s.textAnimID = AnimIDs.scene03_text; s.fadeTexture = Page.Black; });
		Page.Buttons();
		foreach (GameObject go in new[] { Page.Actor("REDS", -1f, -0.5f, 1.2f, 2.6f, Clip("Walk03", 3f), Clip("Idle", 2f)), Page.Actor("CAT", -2.2f, -2f, 1.2f, 0.8f, Clip("Idle", 2f)),
			Page.Actor("WOLF", 1.5f, 0.3f, 1.6f, 2.8f, Clip("Lean", 2f), Clip("Laugh", 1.5f), Clip("ComeOut", 2f), Clip("Point", 1.5f), Clip("IdleBack", 2f), Clip("IdleFront", 2f)) })
			Add<Scene03_Clicked>(go);
		Page.Actor("REDB", -1f, -0.5f, 1.2f, 2.6f, Clip("Flowers", 4f)).collider2D.enabled = false;
		Page.Actor("CATS", -3.5f, -2f, 1.2f, 0.8f, Clip("Walk03", 3f, WrapMode.ClampForever)).collider2D.enabled = false;

		GameObject rabbit = Page.Actor("RabbitBMAIN", 3.3f, -1.8f, 1f, 1f, Clip("Idle", 2f), Clip("Random", 2f), Clip("Carrot", 1f), Clip("Eat", 2f));
		rabbit.collider2D.isTrigger = true;
		Make.Add<Scene03_RabbitB>(rabbit, r => r.Object = rabbit);
		GameObject carrot = Page.Actor("Carrot", -4f, -2.6f, 0.6f, 0.3f);
		carrot.transform.position += Vector3.back * 0.5f;
		Make.Add<Rigidbody2D>(carrot, r => r.isKinematic = true);
		Make.Add<Scene03_Carrot>(carrot, c => c.Object = rabbit);

		GameObject bird = Page.Actor("GreenBird", -3.8f, 2.6f, 0.5f, 0.4f, Clip("Idle", 2f), Clip("Random", 1.5f), Clip("Interactive", 2f));
		Make.Add<Scene03_GreenBird>(bird, b => b.Object = bird);
		GameObject squirrel = Page.Actor("Squirrell", 4f, 1.2f, 0.6f, 0.6f, Clip("Idle", 2f), Clip("Random", 1.5f), Clip("Interactive", 1.5f));
		Make.Add<Scene03_Squirrell>(squirrel, b => b.Object = squirrel);
		GameObject owl = Page.Actor("Owl", 3.2f, 2.6f, 0.6f, 0.7f, Clip("Idle1", 2f), Clip("Interactive1", 4f));
		Make.Add<Scene03_Owl>(owl, b => b.Object = owl);
		GameObject sun = Page.Actor("Sun", 0f, 3.2f, 1f, 1f, Clip("Idle", 3f), Clip("UpDown", 2f));
		Make.Add<Scene03_Sun>(sun, b => b.Object = sun);
		Make.Add<Leaf>(Make.Anim(Make.Obj("Leaf", 2f, 3f, 1f), false, Clip("Leaf", 5f)).gameObject, l => { l.Min = 1f; l.Max = 4f; });
		Make.Add<Leaf2>(Make.Anim(Make.Obj("Leaf2", -2f, 3f, 1f), false, Clip("Leaf2", 5f)).gameObject, l => { l.Min = 2f; l.Max = 6f; });
	}
}
