// The puzzle (05_scene_game): the picture and size choices with the start button, "PuzzleManager" (turned 180
// degrees about y as the scene has it, so the board's -x runs left to right) with "PuzzleBoard", the hint plane,
// the help toggle, the tutorial hand, and the piece prefab the pieces are cloned from.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	[Scene("05_scene_game")]
	static void Puzzle()
	{
		Make.Camera();
		Page.Back();
		Common.RewardPrefabs();
		Narration(SoundIDs.minigame_bravo, SoundIDs.minigame_great);

		GameObject piece = Make.Obj("Puzzle");
		piece.tag = "Puzzle";
		Make.Add<MeshFilter>(piece);
		Make.Add<MeshRenderer>(piece);
		Make.Box(piece, 1f, 1f);
		Make.Add<puzzleBrick>(piece);
		Player.MakePrefab(piece);

		// a Unity plane (10 x 10 in x-z) turned to face the camera: the hint picture the board fits on
		GameObject hint = Make.Obj("HintPlane", 0f, 0f, 1f);
		hint.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
		hint.transform.localScale = new Vector3(0.6f, 1f, 0.45f);
		Make.Add<MeshRenderer>(hint);
		hint.SetActive(false);

		GameObject help = Make.Obj("UI_Help", -4.5f, 3.2f, -5f);
		Make.Sprite(help, "ui_help", 0.8f, 0.8f, true);
		Make.Add<UI_PuzzleHelp>(help, h => { h.normal = Make.Sprite("ui_help"); h.pressed = Make.Sprite("ui_help_pressed"); });
		help.SetActive(false);

		// the hand's clip slides it from below right onto the piece its holder stands on
		GameObject hand = Make.Obj("TutorialHand", 0f, -6f, -4f);
		Make.Sprite(hand, "tutorial_hand", 0.8f, 1f);
		AnimationClip tut = Make.Clip("TutHand03", 1.5f, WrapMode.Loop);
		tut.SetCurve("", typeof(Transform), "localPosition.x", new AnimationCurve(new Keyframe(0f, 0.6f), new Keyframe(1f, 0f)));
		tut.SetCurve("", typeof(Transform), "localPosition.y", new AnimationCurve(new Keyframe(0f, -0.6f), new Keyframe(1f, 0f)));
		Make.Anim(hand, false, tut);

		GameObject manager = Make.Obj("PuzzleManager");
		manager.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		Make.Obj("PuzzleBoard", 0f, 0f, 0f, manager).transform.localRotation = Quaternion.identity;
		Make.Add<PuzzleManager>(manager, m =>
		{
			m.meshes = new[] { Edge("edge_flat", 0f, 0f, 0f), Edge("edge_tab", 0.4f, 0.6f, 0.2f), Edge("edge_blank", 0.4f, 0.6f, -0.2f),
				Edge("edge_tab_low", 0.2f, 0.4f, 0.2f), Edge("edge_blank_high", 0.6f, 0.8f, -0.2f) };
			m.textures = new[] { new Texture2D(256, 192) { name = "puzzle_grandma" }, new Texture2D(256, 192) { name = "puzzle_wolf" } };
			m.textureHints = m.textures.Select(t => new Texture2D(256, 192) { name = t.name + "_hint" }).ToArray();
			m.puzzlePref = piece; m.hintPlane = hint; m.hintGUI = help;
			m.startSound = new AudioClip("puzzle_start", 1f); m.rotateSound = new AudioClip("puzzle_rotate", 0.3f);
			m.movedOKSound = new AudioClip("puzzle_ok", 0.5f); m.movedBadSound = new AudioClip("puzzle_bad", 0.5f);
			m.field1Start = new Vector2(-4.6f, -3f); m.field1End = new Vector2(-3.6f, 3f);
			m.field2Start = new Vector2(3.6f, -3f); m.field2End = new Vector2(4.6f, 3f);
		});

		GameObject menu = Make.Obj("UI_Menu", 0f, 0f, -5f);
		Choice(menu, "UI_Picture1", -2f, 1.3f, true, 0, 0);
		Choice(menu, "UI_Picture2", 2f, 1.3f, true, 1, 0);
		Choice(menu, "UI_Size6", -2f, -1.2f, false, 2, 3);
		Choice(menu, "UI_Size12", 2f, -1.2f, false, 3, 4);
		GameObject start = Make.Obj("UI_Start", 0f, -2.9f, -5f);
		Make.Sprite(start, "ui_start", 2f, 1f, true);
		Make.Add<Game05_Start>(start, s => s.menu = menu);
	}

	static void Choice(GameObject menu, string name, float x, float y, bool picture, int value, int columns)
	{
		GameObject go = Make.Obj(name, x, y, -5f, menu);
		Make.Sprite(go, name.ToLower(), picture ? 3f : 1.6f, picture ? 2f : 1f, true);
		Make.Add<Game05_Choice>(go, c => { c.isPicture = picture; c.value = value; c.columns = columns; });
	}

	/// One edge of a piece as the modelled edge meshes are: a fan in the x-z plane from the piece's centre
	/// (uv 0,0.5) to its edge (uv u = 0.5, v along it, at x = -0.5), with a square tab (h > 0) or notch (h < 0)
	/// over v in [a, b]. A tab's partner type is the notch at the mirrored place, as a neighbour sees it turned.
	static Mesh Edge(string name, float a, float b, float h)
	{
		Vector2[] uv = h == 0f ? new[] { new Vector2(0f, 0.5f), new Vector2(0.5f, 0f), new Vector2(0.5f, 1f) }
			: new[] { new Vector2(0f, 0.5f), new Vector2(0.5f, 0f), new Vector2(0.5f, a), new Vector2(0.5f + h, a), new Vector2(0.5f + h, b), new Vector2(0.5f, b), new Vector2(0.5f, 1f) };
		Mesh m = new Mesh { name = name, uv = uv, vertices = uv.Select(t => new Vector3(-t.x, 0f, 0.5f - t.y)).ToArray() };
		m.triangles = Enumerable.Range(1, uv.Length - 2).SelectMany(k => new[] { 0, k, k + 1 }).ToArray();
		m.RecalculateNormals();
		return m;
	}
}
