// Story pages 04-07: the objects each page's scripts look up, their clips (only the lengths, wrap modes and events
// the scripts' flow relies on) and the page's narrated text clip. Pages47 holds the parts every page has.
using System;
using UnityEngine;

public static class Pages47
{
	/// The camera, the sounds and the navigation buttons (previous page, restart); Manager adds the parchment.
	public static void Common()
	{
		// The parchment is not built here. Page.Manager creates it when Manager runs.
		Make.Camera();
		Page.Sounds();
		Page.Buttons();
	}

	/// "SceneManager" with the page script T and its text clip, which Resources holds for the current language
	/// (the same clip the inspector sets as the default, played on load): its WordIndex curve walks the page's
	/// words while the voice reads them; events are (time, story function) pairs.
	public static T Manager<T>(AnimIDs id, string text, float length, Action<T> set, params object[] events) where T : MonoBehaviour
	{
		// The reading window always starts at 1 s and ends two seconds short of length. For
		// example, page 04 passes 24, so it reads from 1 s to 22 s. The page script is added to
		// the SceneManager object with set applied and then returned, though the pages here ignore
		// the return.
		return Make.Add<T>(Page.Manager<T>(id, text, 1f, length - 2f, events), set);
	}

	/// The shy rabbit in its drawer (Scene05_RabbitA, on pages 05 and 06) holding "cheese", which it drops on page 05.
	public static void Rabbit(bool page06)
	{
		// Both pages get the same four clips. page06 only sets WhatScene.
		GameObject r = Make.Part("RabbitA", 4.3f, 1.8f, 0f, 1f, 1f, true, "Idle2:2 Cheese:8C Wave:7 Scared:4");
		// The cheese is a child of the rabbit, with no box and no clips.
		Make.Part("cheese", 4.3f, 1.6f, 0f, 0f, 0f, false, "", parent: r);
		Make.Add<Scene05_RabbitA>(r, s => { s.Object = r; s.WhatScene = page06; });
	}

	public static GameObject Plain(params string[] names)
	{
		// Each name becomes a plain object at (0, 0, 1) with no box and no clips. Only the last
		// one is returned, and the result is null when no names are given.
		GameObject go = null;
		foreach (string n in names) go = Make.Part(n, 0f, 0f, 1f, 0f, 0f, false, "");
		return go;
	}
}

public static partial class Scenes
{
	/// <summary>
	/// Page04 to Page07 are private but are still found, because Builders asks for non-public
	/// static methods too.
	/// </summary>
	[Scene("04_scene")]
	static void Page04()
	{
		// Newlines count as word breaks, so this text has 19 words. WordIndex goes from 0 at 1 s
		// to 19 at 22 s.
		const string text = "The wolf ran to Grandma's house.\nHe knocked on the door, went in\nand closed the window behind him.";
		Pages47.Common();
		// Clickable parts on these pages get this script type through Make.Part's extra argument,
		// not through a separate Make.Add as on pages 01 to 03.
		Type click = typeof(Scene04_Clicked);
		GameObject wolf = Make.Part("WOLF", 3.2f, -1f, 0f, 1.5f, 2.5f, true, "Walk:2.5 Knock:1.5 Enter:2 Close:3.5 Idle:2", click);
		// WolfGlow is a child of the wolf and is handed to Scene04 as WolfGlow.
		GameObject glow = Make.Part("WolfGlow", 3.2f, -1f, 0.1f, 0f, 0f, false, "", parent: wolf);
		Make.Part("GRANDB", -2.5f, -0.5f, 0f, 2f, 1.5f, true, "Idle:3 CuriousOne:2 CuriousTwo:3 Glasses:2 Melody:3", click);
		Make.Part("Windows", 4.3f, 1.5f, 1f, 0f, 0f, false, "Scene03_Window:1");
		Make.Part("Door_Close", 1f, 0.5f, 1f, 0f, 0f, false, "Scene03_Door:1");
		Make.Part("Bees1", -4f, 3f, 0f, 0f, 0f, false, "Fly:2");
		Make.Part("Bees2", -3f, 3.2f, 0f, 0f, 0f, false, "Fly:2");
		Make.Add<Scene04_Bees>(Make.Obj("Bees"));
		// The two butterflies have no box. The Butterflies object between them carries the only
		// box and the script, and each ...Pos marker is a child of its butterfly at the same spot.
		GameObject b1 = Make.Part("Butterfly1", -0.5f, 2.8f, 0f, 0f, 0f, false, "");
		GameObject b2 = Make.Part("Butterfly2", 0f, 3f, 0f, 0f, 0f, false, "");
		GameObject bs = Make.Part("Butterflies", -0.25f, 2.9f, -0.1f, 1.2f, 0.8f, true, "");
		Make.Add<Scene04_Butterflies>(bs, s => { s.Object1 = b1; s.Object2 = b2; s.ActualLocationObject1 = Make.Obj("Butterfly1Pos", -0.5f, 2.8f, 0f, b1); s.ActualLocationObject2 = Make.Obj("Butterfly2Pos", 0f, 3f, 0f, b2); });
		GameObject rabbit = Make.Part("RabbitC", -4.2f, -2.4f, 0f, 1f, 1f, true, "Idle:2 Random:2 Jump1:3 Jump2:2 Jump3:2");
		Make.Add<Scene04_RabbitC>(rabbit, s => s.Object = rabbit);
		// Manager comes last, so when the page script is added, every object above already exists.
		// The events at 4, 9 and 14 s match the wolf's Knock, Enter and Close clips.
		Pages47.Manager<Scene04>(AnimIDs.scene04_text, text, 24f, s => { s.textAnimID = AnimIDs.scene04_text; s.WolfGlow = glow; s.fadeTexture = Page.Black; },
			4f, "Story01_Knock", 9f, "Story02_Enter", 14f, "Story03_Close", 21f, "Story_End", 23f, "Story_Next_Scene");
	}

	[Scene("05_scene")]
	static void Page05()
	{
		// The text has 22 words, read from 1 s to 22 s, so one word a second.
		const string text = "Little Red Riding Hood came in.\nWhat big eyes you have, Grandma!\nWhat big ears you have!\nWhat big teeth you have!";
		Pages47.Common();
		Type click = typeof(Scene05_Clicked);
		// DOORS is kept in a variable because Scene05 gets it as doors.
		GameObject doors = Make.Part("DOORS", 0.5f, 0.5f, 0f, 1.5f, 3f, true, "", click);
		Make.Part("DoorClosed", 0.5f, 0.5f, 1f, 0f, 0f, false, "");
		Make.Part("DoorOpen", 0.5f, 0.5f, 1f, 0f, 0f, false, "");
		Make.Part("REDS", 0.5f, -1f, 0.5f, 0f, 0f, false, "Walk04:3C");
		Make.Part("CATS", 0.2f, -1.6f, 0.5f, 0f, 0f, false, "Walk04:3C Run:2");
		Make.Part("RED", -1f, -1f, 0f, 1f, 2f, true, "Idle:2 Scared:2 Scared2:2 CuriousOne:2 CuriousTwo:2", click);
		Make.Part("CAT", -1.8f, -2.2f, 0f, 1f, 0.8f, true, "Idle:2 MeowNormal:1.5 Scratch:2.5", click);
		Make.Part("SMALL", -4f, 0.8f, 0f, 0.8f, 1.2f, true, "Idle:2 Head:2 Wave:2", click);
		Make.Part("MOM", -3f, 0.6f, 0f, 1f, 2f, true, "Idle:2 Wave:2", click);
		Make.Part("CAT2", 1.5f, -2.6f, 0f, 1f, 0.8f, true, "Idle:2 Tongue:1", click);
		// WOLFB holds the roar clips but has no box. The clickable part is the separate WOLF box
		// above it.
		Make.Part("WOLFB", 2.8f, 0f, 0.5f, 0f, 0f, false, "Idle:2 RoarSmall:1 RoarBig:2 Cover:2");
		Make.Part("BED", 2.8f, -0.6f, 0f, 2f, 0.8f, true, "", click);
		Make.Part("WOLF", 2.8f, 0.4f, 0f, 1f, 0.8f, true, "", click);
		Make.Part("BasketFix", -1f, -1.5f, 0f, 0f, 0f, false, "");
		Make.Part("gift", -1f, -1.5f, 0f, 0f, 0f, false, "");
		GameObject mouse = Make.Part("MouseMAIN", -4.2f, -2.6f, -0.2f, 0.8f, 0.8f, true, "Idle2:2 Idle3:2 Happy:1.5 Wave:3.5 Cheese:5C");
		// The mouse's box is made a trigger. The cheese below is also given this mouse as Object2.
		mouse.GetComponent<BoxCollider2D>().isTrigger = true;
		Make.Part("gift1", -4.2f, -2.4f, -0.3f, 0f, 0f, false, "");
		Make.Add<Scene05_Mouse>(mouse, s => s.Object2 = mouse);
		Pages47.Rabbit(false);
		GameObject cheese = Make.Part("CheeseInt", 4.2f, -2.9f, -0.8f, 0.5f, 0.5f, true, "");
		Make.Add<Rigidbody2D>(cheese, r => r.isKinematic = true);
		Make.Add<Scene05_Cheese>(cheese, s => s.Object2 = mouse);
		Make.Part("Bees", -4.3f, 3f, 0f, 0.8f, 0.6f, true, "Idle:2 Interactive:2", typeof(Scene05_Bees));
		GameObject addon = Make.Part("SceneManagerAddon", 0f, 0f, 1f, 0f, 0f, false, "");
		// The text clip's last event is Story05_RoarBig at 22 s, and it has no Story_Next_Scene.
		// This second 6 s clip, added under the name Scene05_Asset, carries the roar,
		// parchment-off, fade and next-scene events from 0.5 s to 5.5 s.
		addon.animation.AddClip(Make.Clip("Scene05_Asset", 6f, WrapMode.Once, 0.5f, "WolfBigRoar", 1.2f, "RoarScene", 3.5f, "ParchmentOff", 4f, "FadeIn", 5.5f, "NextScene"), "Scene05_Asset");
		Make.Add<Scene05_Addon>(addon);
		Pages47.Manager<Scene05>(AnimIDs.scene05_text, text, 24f, s => { s.textAnimID = AnimIDs.scene05_text; s.doors = doors; s.fadeTexture = Page.Black; },
			2f, "Story00A_Start", 6f, "Story00B_FirstCurious", 9f, "Story01_FirstRoar", 12f, "Story02_SecondCurious", 15f, "Story03_SecondRoar", 18f, "Story04_ThirdCurious", 22f, "Story05_RoarBig");
	}

	[Scene("06_scene")]
	static void Page06()
	{
		// The text has 19 words. Length 30 reads them from 1 s to 28 s.
		const string text = "A hunter passing by heard the wolf.\nHe came in, angry and brave,\nand the wolf ran far away.";
		Pages47.Common();
		Type click = typeof(Scene06_Clicked);
		// HUNTER has the walking and mood clips but no box. HUNTER2 is the clickable hunter, at
		// another place.
		Make.Part("HUNTER", -4f, -0.5f, 0.5f, 0f, 0f, false, "Walk1:2.5 Curious:1.5 Walk2:2.5C Walk3:2.5 Angry:3C Idle1:2 Idle2:2 Pipe1:2 Pipe2:2");
		Make.Part("HUNTER2", 1f, -0.8f, -0.1f, 1.2f, 2.4f, true, "", click);
		GameObject forester = Make.Part("FORESTER", -4.2f, 1.5f, 0f, 1.2f, 1.2f, true, "", click);
		// iWindow is a child of FORESTER and is handed to Scene06 as iWindow.
		GameObject window = Make.Part("iWindow", -4.2f, 1.5f, 0.1f, 0f, 0f, false, "", parent: forester);
		Make.Part("WOLFB", 2.6f, 0f, 0.5f, 0f, 0f, false, "Idle2:2 Sleep:2 Glasses:2 Clock:6.5");
		Make.Part("WOLF", 2.6f, 0.5f, 0f, 1f, 0.8f, true, "", click);
		GameObject grand = Make.Part("GRANDB", 2.6f, 0f, 0.5f, 0f, 0f, false, "Idle:3 Glasses:2");
		// GRANDBB is the clickable box, a child of GRANDB, which holds the clips.
		Make.Part("GRANDBB", 2.6f, 0.2f, -0.2f, 2f, 1.5f, true, "", click, grand);
		Make.Part("RED", -1f, -1f, 0f, 1f, 2f, true, "Idle:2 PutawayBasket:1 Jump:1 TakeBasket:1 Pet:4", click);
		Make.Part("CAT", -1.8f, -2.2f, 0f, 1f, 0.8f, true, "Idle:2 MeowNormal:1.5 Pet:4", click);
		Make.Part("CAT2", 4.3f, -2.6f, 0f, 1f, 0.8f, true, "Idle:2 Tongue:1", click);
		// CATR and CATR2 stand on the same spots as CAT and CAT2, each with its own clips.
		Make.Part("CATR", -1.8f, -2.2f, 0f, 1f, 0.8f, true, "Idle:2 MeowSad:1.5 Shake:1", click);
		Make.Part("CATR2", 4.3f, -2.6f, 0f, 1f, 0.8f, true, "Idle:2 Lean:1.5", click);
		Make.Part("SMALL", -3.2f, 0.9f, 0f, 0.8f, 1.2f, true, "Idle:2 IdleScared:2 Scared:2 Wave:2", click);
		Make.Part("MOM", -2.2f, 0.6f, 0f, 1f, 2f, true, "Idle:2 IdleScared:2 Scared:2 Wave:2", click);
		Make.Part("CuckooMAIN", 0f, 2.5f, 1f, 0f, 0f, false, "Scene06_Cuckoo:2");
		Make.Part("Light", 0f, 3f, 1f, 0f, 0f, false, "Scene06_Light:1");
		Pages47.Plain("DoorClosed", "DoorOpen", "Shadow", "Dark2", "Lamp2", "BasketFix", "gift", "gift1", "cheese");
		// fade_panel starts as fully transparent white, in front of the page at z -5.
		Make.Part("fade_panel", 0f, 0f, -5f, 0f, 0f, false, "").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Pages47.Rabbit(true);
		GameObject mouse = Make.Part("MouseMAIN", -4.2f, -2.6f, -0.2f, 0.8f, 0.8f, true, "Idle3:2 Wave:3.5 Scared:2.5");
		Make.Add<Scene06_Mouse>(mouse, s => s.Object2 = mouse);
		// Story_Next_Scene fires at 28 s, the end of the reading window.
		Pages47.Manager<Scene06>(AnimIDs.scene06_text, text, 30f, s => { s.textAnimID = AnimIDs.scene06_text; s.iWindow = window; },
			3f, "Story00_A", 9f, "Story01_A", 17f, "Story03_A", 21.5f, "Story04_A", 23f, "Story05_A", 26f, "Story06_A_A", 28f, "Story_Next_Scene");
	}

	[Scene("07_scene")]
	static void Page07()
	{
		// The text has 16 words. Length 18 reads them from 1 s to 16 s, one word a second.
		const string text = "Grandma, Mother, the hunter and\nLittle Red Riding Hood had tea\nand cake, and were happy.";
		Pages47.Common();
		Type click = typeof(Scene07_Clicked);
		Make.Part("RED", -1f, -1f, 0f, 1f, 2f, true, "Idle:2 Jump:1.5 Clap:2 Fondle:3 Ribbon:2", click);
		Make.Part("CAT", -1.9f, -2.3f, 0f, 1f, 0.8f, true, "Idle:2 MeowNormal:1.5 Jump:1.5 Lick:1", click);
		Make.Part("GRAND", 2.8f, 0f, 0f, 1.4f, 2f, true, "IdleTwo:3 Tea:5.5 ChairThree:6", click);
		Make.Part("HUNTER", 1f, 0.8f, 0f, 1f, 2f, true, "Look:2 Idle:2 Eat:3 Mustaches:2 Move:2", click);
		Make.Part("MOM", -3f, 0.5f, 0f, 1f, 2f, true, "Idle:2 Wave:2 Fondle:3 Shoes:4 Apron:2", click);
		Make.Part("SHOES", -4.2f, -2.6f, 0f, 0.8f, 0.5f, true, "", click);
		Make.Part("CAKE", 1f, -1.2f, -0.1f, 1f, 0.6f, true, "", click);
		GameObject mouse = Make.Part("MouseMAIN", 4.3f, -2.6f, -0.2f, 0.8f, 0.8f, true, "What:2 Eat:4");
		Make.Add<Scene07_Mouse>(mouse, s => s.Object2 = mouse);
		// Only textAnimID is set. The text clip has two story events, at 5 s and 12 s, and no
		// Story_End or Story_Next_Scene.
		Pages47.Manager<Scene07>(AnimIDs.scene07_text, text, 18f, s => s.textAnimID = AnimIDs.scene07_text, 5f, "Story01A", 12f, "Story02A");
	}
}
