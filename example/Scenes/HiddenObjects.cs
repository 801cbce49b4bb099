// Scene stand-in "01_scene_game": the hidden-objects game (Game01_GameManager, Game01_Object, Game01_Hint,
// Game01_PenaltyText) and the UI buttons (restart, back to the page) that the minigames share.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// Restart ("UI_Restart") and back-to-the-page ("UI_Scene") buttons, top right, in front of the game.
	public static void MinigameButtons()
	{
		Page.Restart();
		Page.Back();
	}

	/// "GameManager" (behind all, its collider takes the wrong taps) with sixteen places on a 4x4 grid, twenty
	/// pictures object01..object20, the object prefab (tag "Grandma", child "Sprite"); "Hint" on the right with
	/// its five circles and "hintSprite"; "PenaltyText" with "PenaltySeconds"; the instruction panel.
	[Scene("01_scene_game")]
	static void HiddenObjects()
	{
		Make.Camera();
		Common.RewardPrefabs();
		MinigameButtons();
		Narration(SoundIDs.minigame1_bravo, SoundIDs.minigame1_not_so_fast);
		Common.Instruction(StringIDs.minigame1_instruction, SoundIDs.minigame1_instruction, true);

		GameObject prefab = Make.Obj("HiddenObject");
		prefab.tag = "Grandma";
		Make.Box(prefab, 1.2f, 1.2f);
		Make.Anim(prefab, false, Make.Clip("Game01_Object_Found", 0.5f));
		Make.Sprite(Make.Obj("Sprite", 0f, 0f, 0f, prefab), "blank", 1.2f, 1.2f);
		Game01_Object objectPrefab = Make.Add<Game01_Object>(Player.MakePrefab(prefab));

		GameObject hint = Make.Obj("Hint", 3.9f, 0f, -1f);
		Make.Anim(hint, false, Make.Clip("Game01_Hint_Start", 1f, WrapMode.Once, 1f, "ActivateRandomObjects"));
		GameObject hintSprite = Make.Obj("hintSprite", 3.9f, 1.5f, -1.1f, hint);
		Make.Sprite(hintSprite, "hint_empty", 1.4f, 1.4f);
		Make.Anim(hintSprite, false, Make.Clip("Game01_Hint_Show", 0.5f), Make.Clip("Game01_Hint_Hide", 0.5f));
		SpriteRenderer[] circles = new SpriteRenderer[5];
		for (int i = 0; i < 5; i++) circles[i] = Make.Sprite(Make.Obj("Circle" + (i + 1), 3.9f, -0.2f - 0.7f * i, -1.1f, hint), "circle", 0.5f, 0.5f);
		GameObject[] hintObjects = new GameObject[6];
		for (int i = 0; i < 6; i++) hintObjects[i] = Make.Obj("HintObject" + i, 3.9f, 0f, -1.2f, hint);

		GameObject manager = Make.Obj("GameManager", 0f, 0f, 5f);
		Make.Box(manager, 10.24f, 7.68f);
		Make.Sprite(Make.Obj("TestSprite", 0f, 0f, 5f, manager), "blank", 1f, 1f).enabled = false;	// a debug image
		Make.Add<Game01_Hint>(hint, h =>
		{
			h.Manager = manager;
			h.hint1 = circles[0]; h.hint2 = circles[1]; h.hint3 = circles[2]; h.hint4 = circles[3]; h.hint5 = circles[4];
			h.hintSprite = hintSprite;
			h.stateBegin = Make.Sprite("circle_empty"); h.stateEnd = Make.Sprite("circle_ticked");
		});
		Make.Add<Game01_GameManager>(manager, m =>
		{
			m.HintObject = hint;
			m.HintObject0 = hintObjects[0]; m.HintObject1 = hintObjects[1]; m.HintObject2 = hintObjects[2];
			m.HintObject3 = hintObjects[3]; m.HintObject4 = hintObjects[4]; m.HintObject5 = hintObjects[5];
			m.prefab = objectPrefab;
			m.gameHint = hint.GetComponent<Game01_Hint>();
			Fill(m, "Place", 16, i => { GameObject p = Make.Obj("Place" + i.ToString("00"), -4.2f + 1.8f * ((i - 1) % 4), 2.5f - 1.65f * ((i - 1) / 4)); p.transform.Rotate(0f, 0f, i % 3 == 0 ? 20f : 0f); return p; });
			Fill(m, "Object", 20, i => Make.Sprite("object" + i.ToString("00"), 1.2f, 1.2f));
			m.foundSound1 = Make.Sound("g1_found"); m.foundSound2 = Make.Sound("g1_sparkle"); m.circleSound = Make.Sound("g1_circle");
			m.penaltySound = Make.Sound("g1_penalty"); m.penaltyClockSound = Make.Sound("g1_clock", 5f); m.badClickSound = Make.Sound("g1_bad_click", 0.3f);
		});

		GameObject penalty = Make.Obj("PenaltyText", 0f, 0f, -2f);
		GameObject seconds = Make.Obj("PenaltySeconds", 0f, 0f, -2f, penalty);
		Make.Sprite(seconds, "penalty5", 2f, 2f).enabled = false;
		Make.Anim(seconds, false, Make.Clip("Game01_PenaltySeconds", 1f));
		Make.Add<Game01_PenaltyText>(penalty, p =>
		{
			p.sprite1 = Make.Sprite("penalty1"); p.sprite2 = Make.Sprite("penalty2"); p.sprite3 = Make.Sprite("penalty3");
			p.sprite4 = Make.Sprite("penalty4"); p.sprite5 = Make.Sprite("penalty5");
		});
	}

	/// The narration clips the scripts load untyped (Resources.Load(path) as AudioClip), in the current language.
	public static void Narration(params SoundIDs[] ids)
	{
		foreach (SoundIDs id in ids) Player.RegisterResource(Toolbox.Instance.GetResourceSoundPath(id), new AudioClip(id.ToString(), 1.5f));
	}

	/// Sets the numbered inspector fields PREFIX01..PREFIXnn of a script, as the inspector would.
	public static void Fill<T>(object script, string prefix, int count, Func<int, T> make)
	{
		for (int i = 1; i <= count; i++) script.GetType().GetField(prefix + i.ToString("00")).SetValue(script, make(i));
	}
}
