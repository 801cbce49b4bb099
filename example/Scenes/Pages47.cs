// Story pages 04-07: the objects each page's scripts look up, their clips (only the lengths, wrap modes and events
// the scripts' flow relies on) and the page's narrated text clip. Page47 holds the parts every page has.
using System;
using System.Reflection;
using UnityEngine;

public static class Page47
{
	/// The camera, the sounds and the navigation buttons (previous page, restart); Manager adds the parchment.
	public static void Common()
	{
		Make.Camera();
		Page.Sounds();
		Page.Buttons();
	}

	/// "SceneManager" with the page script T and its text clip, which Resources holds for the current language
	/// (the same clip the inspector sets as the default, played on load): its WordIndex curve walks the page's
	/// words while the voice reads them; events are (time, story function) pairs.
	public static T Manager<T>(AnimIDs id, string text, float length, Action<T> set, params object[] events) where T : MonoBehaviour
	{
		return Make.Add<T>(Page.Manager<T>(id, text, 1f, length - 2f, events), set);
	}

	/// A character or prop: a blank sprite, a box collider when w > 0, an Animation holding the clips
	/// ("Name:2" is a 2 s Once clip, "Name:2C" ClampForever; a clip not listed is 1 s Once) and, if given, a script.
	public static GameObject Obj(string name, float x, float y, float z, float w, float h, string clips, Type script = null, GameObject parent = null)
	{
		GameObject go = Make.Obj(name, x, y, z, parent);
		Make.Sprite(go, name.ToLower(), Math.Max(w, 0.5f), Math.Max(h, 0.5f), w > 0);
		Animation a = Make.Anim(go, false);
		foreach (string c in clips.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] nl = c.Split(':');
			bool clamp = nl[1].EndsWith("C");
			a.AddClip(Make.Clip(nl[0], float.Parse(nl[1].TrimEnd('C'), System.Globalization.CultureInfo.InvariantCulture), clamp ? WrapMode.ClampForever : WrapMode.Once), nl[0]);
		}
		if (script != null) go.AddComponent(script);
		return go;
	}

	/// The shy rabbit in its drawer (Scene05_RabbitA, on pages 05 and 06) holding "cheese", which it drops on page 05.
	public static void Rabbit(bool page06)
	{
		GameObject r = Obj("RabbitA", 4.3f, 1.8f, 0f, 1f, 1f, "Idle2:2 Cheese:8C Wave:7 Scared:4");
		Obj("cheese", 4.3f, 1.6f, 0f, 0f, 0f, "", null, r);
		Make.Add<Scene05_RabbitA>(r, s => { s.Object = r; s.WhatScene = page06; });
	}

	public static GameObject Plain(params string[] names)
	{
		GameObject go = null;
		foreach (string n in names) go = Obj(n, 0f, 0f, 1f, 0f, 0f, "");
		return go;
	}
}

public static partial class Scenes
{
	[Scene("04_scene")]
	static void Page04()
	{
		const string text = "The wolf ran to Grandma's house.\nHe knocked on the door, went in\nand closed the window behind him.";
		Page47.Common();
		Type click = typeof(Scene04_Clicked);
		GameObject wolf = Page47.Obj("WOLF", 3.2f, -1f, 0f, 1.5f, 2.5f, "Walk:2.5 Knock:1.5 Enter:2 Close:3.5 Idle:2", click);
		GameObject glow = Page47.Obj("WolfGlow", 3.2f, -1f, 0.1f, 0f, 0f, "", null, wolf);
		Page47.Obj("GRANDB", -2.5f, -0.5f, 0f, 2f, 1.5f, "Idle:3 CuriousOne:2 CuriousTwo:3 Glasses:2 Melody:3", click);
		Page47.Obj("Windows", 4.3f, 1.5f, 1f, 0f, 0f, "Scene03_Window:1");
		Page47.Obj("Door_Close", 1f, 0.5f, 1f, 0f, 0f, "Scene03_Door:1");
		Page47.Obj("Bees1", -4f, 3f, 0f, 0f, 0f, "Fly:2");
		Page47.Obj("Bees2", -3f, 3.2f, 0f, 0f, 0f, "Fly:2");
		Make.Add<Scene04_Bees>(Make.Obj("Bees"));
		GameObject b1 = Page47.Obj("Butterfly1", -0.5f, 2.8f, 0f, 0f, 0f, "");
		GameObject b2 = Page47.Obj("Butterfly2", 0f, 3f, 0f, 0f, 0f, "");
		GameObject bs = Page47.Obj("Butterflies", -0.25f, 2.9f, -0.1f, 1.2f, 0.8f, "");
		Make.Add<Scene04_Butterflies>(bs, s => { s.Object1 = b1; s.Object2 = b2; s.ActualLocationObject1 = Make.Obj("Butterfly1Pos", -0.5f, 2.8f, 0f, b1); s.ActualLocationObject2 = Make.Obj("Butterfly2Pos", 0f, 3f, 0f, b2); });
		GameObject rabbit = Page47.Obj("RabbitC", -4.2f, -2.4f, 0f, 1f, 1f, "Idle:2 Random:2 Jump1:3 Jump2:2 Jump3:2");
		Make.Add<Scene04_RabbitC>(rabbit, s => s.Object = rabbit);
		Page47.Manager<Scene04>(AnimIDs.scene04_text, text, 24f, s => { s.textAnimID = AnimIDs.scene04_text; s.WolfGlow = glow; s.fadeTexture = new Texture2D(1, 1); },
			4f, "Story01_Knock", 9f, "Story02_Enter", 14f, "Story03_Close", 21f, "Story_End", 23f, "Story_Next_Scene");
	}

	[Scene("05_scene")]
	static void Page05()
	{
		const string text = "Little Red Riding Hood came in.\nWhat big eyes you have, Grandma!\nWhat big ears you have!\nWhat big teeth you have!";
		Page47.Common();
		Type click = typeof(Scene05_Clicked);
		GameObject doors = Page47.Obj("DOORS", 0.5f, 0.5f, 0f, 1.5f, 3f, "", click);
		Page47.Obj("DoorClosed", 0.5f, 0.5f, 1f, 0f, 0f, "");
		Page47.Obj("DoorOpen", 0.5f, 0.5f, 1f, 0f, 0f, "");
		Page47.Obj("REDS", 0.5f, -1f, 0.5f, 0f, 0f, "Walk04:3C");
		Page47.Obj("CATS", 0.2f, -1.6f, 0.5f, 0f, 0f, "Walk04:3C Run:2");
		Page47.Obj("RED", -1f, -1f, 0f, 1f, 2f, "Idle:2 Scared:2 Scared2:2 CuriousOne:2 CuriousTwo:2", click);
		Page47.Obj("CAT", -1.8f, -2.2f, 0f, 1f, 0.8f, "Idle:2 MeowNormal:1.5 Scratch:2.5", click);
		Page47.Obj("SMALL", -4f, 0.8f, 0f, 0.8f, 1.2f, "Idle:2 Head:2 Wave:2", click);
		Page47.Obj("MOM", -3f, 0.6f, 0f, 1f, 2f, "Idle:2 Wave:2", click);
		Page47.Obj("CAT2", 1.5f, -2.6f, 0f, 1f, 0.8f, "Idle:2 Tongue:1", click);
		Page47.Obj("WOLFB", 2.8f, 0f, 0.5f, 0f, 0f, "Idle:2 RoarSmall:1 RoarBig:2 Cover:2");
		Page47.Obj("BED", 2.8f, -0.6f, 0f, 2f, 0.8f, "", click);
		Page47.Obj("WOLF", 2.8f, 0.4f, 0f, 1f, 0.8f, "", click);
		Page47.Obj("BasketFix", -1f, -1.5f, 0f, 0f, 0f, "");
		Page47.Obj("gift", -1f, -1.5f, 0f, 0f, 0f, "");
		GameObject mouse = Page47.Obj("MouseMAIN", -4.2f, -2.6f, -0.2f, 0.8f, 0.8f, "Idle2:2 Idle3:2 Happy:1.5 Wave:3.5 Cheese:5C");
		mouse.GetComponent<BoxCollider2D>().isTrigger = true;
		Page47.Obj("gift1", -4.2f, -2.4f, -0.3f, 0f, 0f, "");
		Make.Add<Scene05_Mouse>(mouse, s => s.Object2 = mouse);
		Page47.Rabbit(false);
		GameObject cheese = Page47.Obj("CheeseInt", 4.2f, -2.9f, -0.8f, 0.5f, 0.4f, "");
		Make.Add<Rigidbody2D>(cheese, r => r.isKinematic = true);
		Make.Add<Scene05_Cheese>(cheese, s => s.Object2 = mouse);
		Page47.Obj("Bees", -4.3f, 3f, 0f, 0.8f, 0.6f, "Idle:2 Interactive:2", typeof(Scene05_Bees));
		GameObject addon = Page47.Obj("SceneManagerAddon", 0f, 0f, 1f, 0f, 0f, "");
		addon.animation.AddClip(Make.Clip("Scene05_Asset", 6f, WrapMode.Once, 0.5f, "WolfBigRoar", 1.2f, "RoarScene", 3.5f, "ParchmentOff", 4f, "FadeIn", 5.5f, "NextScene"), "Scene05_Asset");
		Make.Add<Scene05_Addon>(addon);
		Page47.Manager<Scene05>(AnimIDs.scene05_text, text, 24f, s => { s.textAnimID = AnimIDs.scene05_text; s.doors = doors; s.fadeTexture = new Texture2D(1, 1); },
			2f, "Story00A_Start", 6f, "Story00B_FirstCurious", 9f, "Story01_FirstRoar", 12f, "Story02_SecondCurious", 15f, "Story03_SecondRoar", 18f, "Story04_ThirdCurious", 22f, "Story05_RoarBig");
	}

	[Scene("06_scene")]
	static void Page06()
	{
		const string text = "A hunter passing by heard the wolf.\nHe came in, angry and brave,\nand the wolf ran far away.";
		Page47.Common();
		Type click = typeof(Scene06_Clicked);
		Page47.Obj("HUNTER", -4f, -0.5f, 0.5f, 0f, 0f, "Walk1:2.5 Curious:1.5 Walk2:2.5C Walk3:2.5 Angry:3C Idle1:2 Idle2:2 Pipe1:2 Pipe2:2");
		Page47.Obj("HUNTER2", 1f, -0.8f, -0.1f, 1.2f, 2.4f, "", click);
		GameObject forester = Page47.Obj("FORESTER", -4.2f, 1.5f, 0f, 1.2f, 1.2f, "", click);
		GameObject window = Page47.Obj("iWindow", -4.2f, 1.5f, 0.1f, 0f, 0f, "", null, forester);
		Page47.Obj("WOLFB", 2.6f, 0f, 0.5f, 0f, 0f, "Idle2:2 Sleep:2 Glasses:2 Clock:6.5");
		Page47.Obj("WOLF", 2.6f, 0.5f, 0f, 1f, 0.8f, "", click);
		GameObject grand = Page47.Obj("GRANDB", 2.6f, 0f, 0.5f, 0f, 0f, "Idle:3 Glasses:2");
		Page47.Obj("GRANDBB", 2.6f, 0.2f, -0.2f, 2f, 1.5f, "", click, grand);
		Page47.Obj("RED", -1f, -1f, 0f, 1f, 2f, "Idle:2 PutawayBasket:1 Jump:1 TakeBasket:1 Pet:4", click);
		Page47.Obj("CAT", -1.8f, -2.2f, 0f, 1f, 0.8f, "Idle:2 MeowNormal:1.5 Pet:4", click);
		Page47.Obj("CAT2", 4.3f, -2.6f, 0f, 1f, 0.8f, "Idle:2 Tongue:1", click);
		Page47.Obj("CATR", -1.8f, -2.2f, 0f, 1f, 0.8f, "Idle:2 MeowSad:1.5 Shake:1", click);
		Page47.Obj("CATR2", 4.3f, -2.6f, 0f, 1f, 0.8f, "Idle:2 Lean:1.5", click);
		Page47.Obj("SMALL", -3.2f, 0.9f, 0f, 0.8f, 1.2f, "Idle:2 IdleScared:2 Scared:2 Wave:2", click);
		Page47.Obj("MOM", -2.2f, 0.6f, 0f, 1f, 2f, "Idle:2 IdleScared:2 Scared:2 Wave:2", click);
		Page47.Obj("CuckooMAIN", 0f, 2.5f, 1f, 0f, 0f, "Scene06_Cuckoo:2");
		Page47.Obj("Light", 0f, 3f, 1f, 0f, 0f, "Scene06_Light:1");
		Page47.Plain("DoorClosed", "DoorOpen", "Shadow", "Dark2", "Lamp2", "BasketFix", "gift", "gift1", "cheese");
		Page47.Obj("fade_panel", 0f, 0f, -5f, 0f, 0f, "").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		Page47.Rabbit(true);
		GameObject mouse = Page47.Obj("MouseMAIN", -4.2f, -2.6f, -0.2f, 0.8f, 0.8f, "Idle3:2 Wave:3.5 Scared:2.5");
		Make.Add<Scene06_Mouse>(mouse, s => s.Object2 = mouse);
		Page47.Manager<Scene06>(AnimIDs.scene06_text, text, 30f, s => { s.textAnimID = AnimIDs.scene06_text; s.iWindow = window; },
			3f, "Story00_A", 9f, "Story01_A", 17f, "Story03_A", 21.5f, "Story04_A", 23f, "Story05_A", 26f, "Story06_A_A", 28f, "Story_Next_Scene");
	}

	[Scene("07_scene")]
	static void Page07()
	{
		const string text = "Grandma, Mother, the hunter and\nLittle Red Riding Hood had tea\nand cake, and were happy.";
		Page47.Common();
		Type click = typeof(Scene07_Clicked);
		Page47.Obj("RED", -1f, -1f, 0f, 1f, 2f, "Idle:2 Jump:1.5 Clap:2 Fondle:3 Ribbon:2", click);
		Page47.Obj("CAT", -1.9f, -2.3f, 0f, 1f, 0.8f, "Idle:2 MeowNormal:1.5 Jump:1.5 Lick:1", click);
		Page47.Obj("GRAND", 2.8f, 0f, 0f, 1.4f, 2f, "IdleTwo:3 Tea:5.5 ChairThree:6", click);
		Page47.Obj("HUNTER", 1f, 0.8f, 0f, 1f, 2f, "Look:2 Idle:2 Eat:3 Mustaches:2 Move:2", click);
		Page47.Obj("MOM", -3f, 0.5f, 0f, 1f, 2f, "Idle:2 Wave:2 Fondle:3 Shoes:4 Apron:2", click);
		Page47.Obj("SHOES", -4.2f, -2.6f, 0f, 0.8f, 0.5f, "", click);
		Page47.Obj("CAKE", 1f, -1.2f, -0.1f, 1f, 0.6f, "", click);
		GameObject mouse = Page47.Obj("MouseMAIN", 4.3f, -2.6f, -0.2f, 0.8f, 0.8f, "What:2 Eat:4");
		Make.Add<Scene07_Mouse>(mouse, s => s.Object2 = mouse);
		Page47.Manager<Scene07>(AnimIDs.scene07_text, text, 18f, s => s.textAnimID = AnimIDs.scene07_text, 5f, "Story01A", 12f, "Story02A");
	}
}
