// Scene stand-in "06_scene_game": trash sorting (Game06_Game_Manager, Game06_Trash, Game06_Trashcan).
using UnityEngine;

public static partial class Scenes
{
	/// "GameManager" with thirty places (6 x 5 above), seven sprites each of paper, plastic, glass and non-trash,
	/// the trash prefab (tag "Trash", a Rigidbody2D, child "Sprite" with its rotation clip); the three cans below
	/// with trigger colliders; the GUIText messages; the restart button; the instruction panel.
	[Scene("06_scene_game")]
	static void Trash()
	{
		Make.Camera();
		Common.RewardPrefabs();
		MinigameButtons();
		Narration(SoundIDs.minigame6_bravo);
		Common.Instruction(StringIDs.minigame6_instruction, SoundIDs.minigame6_instruction, true);

		GameObject prefab = Make.Obj("Trash");
		prefab.tag = "Trash";
		Make.Box(prefab, 0.8f, 0.8f);
		Make.Add<Rigidbody2D>(prefab, r => { r.isKinematic = true; r.gravityScale = 0f; });
		GameObject sprite = Make.Obj("Sprite", 0f, 0f, 0f, prefab);
		Make.Sprite(sprite, "blank", 0.8f, 0.8f);
		Make.Anim(sprite, false, Make.Clip("Game06_TrashRotation", 1f));
		Game06_Trash trash = Make.Add<Game06_Trash>(Player.MakePrefab(prefab));

		string[] cans = { "TrashcanPaper", "TrashcanPlastic", "TrashcanGlass" };
		for (int i = 0; i < 3; i++)
		{
			GameObject can = Make.Obj(cans[i], -3f + 3f * i, -2.9f, 1f);
			Make.Sprite(can, cans[i].ToLower(), 1.6f, 1.6f);
			Make.Box(can, 1.6f, 1.6f, true);
			Make.Add<Game06_Trashcan>(can);
		}
		string[,] texts = { { "GUI_NotPaper", "This is not paper." }, { "GUI_NotPlastic", "This is not plastic." }, { "GUI_NotGlass", "This is not glass." },
			{ "GUI_NotTrash", "This is not trash." }, { "GUI_GameEnd1", "Well done!" }, { "GUI_GameEnd2", "Everything is sorted." } };
		for (int i = 0; i < 6; i++) Make.Add<GUIText>(Make.Obj(texts[i, 0], 0.5f, 0.6f)).text = texts[i, 1];

		Make.Add<Game06_Game_Manager>(Make.Obj("GameManager"), m =>
		{
			m.prefab = trash;
			Fill(m, "Place", 30, i => Make.Obj("Place" + i.ToString("00"), -4.25f + 1.7f * ((i - 1) % 6), 2.2f - 0.9f * ((i - 1) / 6)));
			foreach (string kind in new[] { "Paper", "Plastic", "Glass", "Notrash" })
				Fill(m, kind, 7, i => Make.Sprite(kind.ToLower() + i.ToString("00"), 0.8f, 0.8f));
			m.soundPaper = Make.Sound("g6_paper"); m.soundPlastic = Make.Sound("g6_plastic"); m.soundGlass = Make.Sound("g6_glass");
			m.soundWrongTrashCan = Make.Sound("g6_wrong"); m.soundGoBack = Make.Sound("g6_go_back");
		});
	}
}
