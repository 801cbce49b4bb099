// The forest walk (03_scene_game): LevelBuilder on the root lays a random path through a 4x6 grid, trees around it
// and flowers on it; the child paints a way from the player, who walks it there and back (PlayerEvents) to home.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	[Scene("03_scene_game")]
	static void ForestWalk()
	{
		Make.Camera();
		// first: its Start makes the Toolbox, which starts the store (the title scene does when the game runs from its start)
		Common.Instruction(StringIDs.minigame3_instruction, SoundIDs.minigame3_instruction, true);
		Common.PayWall();
		Common.RewardPrefabs();

		GameObject tree = Make.Obj("Game03_Tree");
		tree.tag = "Tree";
		Make.Sprite(tree, "tree", 2f, 2f);
		Make.Box(tree, 0.6f, 0.6f);	// the trunk
		Player.RegisterResource("Game03_Tree", Player.MakePrefab(tree));

		Page.Back().gameObject.name = "UI_Contents";	// PlayerEvents looks the way back up by this name

		GameObject finish = Make.Obj("FinishScreen", 0f, 0f, -4f);
		for (int i = 1; i <= 5; i++)
			Make.Sprite(Make.Obj("flower" + i + " Sprite", -3.6f + 1.2f * i, 0.8f, -4f, finish), "flower_big_blank", 1f, 1f);
		foreach (string n in new[] { "flowers X", "flowers Number" })
		{
			GameObject go = Make.Obj(n, n == "flowers X" ? -0.5f : 0.5f, -1f, -4f, finish);
			Make.Sprite(go, n == "flowers X" ? "x" : "number_blank", 0.6f, 0.6f);
			Make.Anim(go, false, Make.Clip("Game03_EndAnim", 1f), Make.Clip("Game01_Penalty", 0.5f));
		}
		Make.Add<Game03_FinishScreen>(finish, f =>
		{
			f.timeScale = 1f;
			f.numberSprites = Enumerable.Range(1, 5).Select(i => Make.Sprite("number_" + i, 0.6f, 0.6f)).ToArray();
			f.flowersSound = SoundIDs.minigame3_flowers;
			f.finishedSound = new[] { SoundIDs.minigame_bravo, SoundIDs.minigame_great };
			f.finishedSoundDelay = 1.5f;
		});

		GameObject root = Make.Obj("03_scene_game");
		Make.Add<LevelBuilder>(root, b =>
		{
			b.flowerSprites = Enumerable.Range(1, 5).Select(i => Make.Sprite("flower_" + i)).ToArray();
			b.flowerBigSprites = Enumerable.Range(1, 5).Select(i => Make.Sprite("flower_big_" + i)).ToArray();
			b.treeScale = 0.5f; b.flowerScale = 0.4f; b.lumberSize = 0.5f;
			b.horizontalDensity = 12f; b.verticalDensity = 9f; b.noiseStretgh = 0.02f;
			b.numFlowers = 5;
		});

		// the player: a small trigger at its feet bumps into trees, its body (1.4 x 1.6) takes the flowers it passes
		GameObject player = Make.Obj("player", -3.62f, 2.34f, -0.5f, root);
		Make.Box(player, 0.4f, 0.4f, true);
		Make.Add<PolygonCollider2D>(player).SetPath(0, new[] { new Vector2(-0.7f, -0.8f), new Vector2(0.7f, -0.8f), new Vector2(0.7f, 0.8f), new Vector2(-0.7f, 0.8f) });
		Make.Add<Rigidbody2D>(player, r => { r.isKinematic = true; r.gravityScale = 0f; });
		Make.Add<AudioSource>(player, a => { a.clip = new AudioClip("walking", 1f); a.loop = true; });
		GameObject look = Make.Obj("player_anim", -3.62f, 2.34f, -0.5f, player);
		Make.Sprite(look, "player", 1.4f, 1.6f);
		Make.Add<Animator>(look);
		Make.Add<PlayerEvents>(player, p =>
		{
			p.walkSpeed = 3f;
			p.returnToStartSound = SoundIDs.minigame3_return_to_start;
			p.treeBump = Make.Sound("tree_bump"); p.treeScared = Make.Sound("tree_scared"); p.flowerCollected = Make.Sound("flower_collected");
		});

		GameObject painter = Make.Obj("painter", 0f, 0f, -1f, root);
		Make.Sprite(painter, "walk_line", 10.24f, 7.68f);
		Make.Box(painter, 10.24f, 7.68f, true);
		Make.Add<painter3>(painter);

		GameObject home = Make.Obj("home", 4.27f, -2.88f, 0f, root);
		Make.Sprite(home, "home", 1f, 1f);
		Make.Box(home, 1f, 1f, true);
		Make.Add<Rigidbody2D>(home, r => r.isKinematic = true);
		Make.Add<home_events>(home);

		GameObject lumberjack = Make.Obj("lumberjack", 0f, 0f, 0f, root);
		Make.Add<PolygonCollider2D>(lumberjack).isTrigger = true;
		Make.Add<Rigidbody2D>(lumberjack, r => r.isKinematic = true);
		Make.Add<Lumberjack>(lumberjack);
	}
}
