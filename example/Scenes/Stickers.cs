// The sticker scene (04_scene_game): the background (a tap deselects), "Gizmo" (GameGizmo2: the selection frame),
// "GUITouchScroll" (the placed stickers' depth order), three overlapping placed stickers, and GameGizmo's holder.
using UnityEngine;

public static partial class Scenes
{
	[Scene("04_scene_game")]
	static void Stickers()
	{
		Make.Camera();
		Page.Back();
		GameObject bkg = Make.Obj("Background", 0f, 0f, 5f);
		Make.Sprite(bkg, "sticker_background", 10.24f, 7.68f, true);
		Make.Add<BkgUIHanling>(bkg);

		Make.Add<GUITouchScroll>(Make.Obj("GUITouchScroll"), s => s.zDepthStep = -0.1f);
		GameObject gizmo = Make.Obj("Gizmo", 0f, 0f, -1f);
		Make.Sprite(gizmo, "gizmo_frame", 2f, 2f);
		Make.Add<GameGizmo2>(gizmo);
		Make.Add<GameGizmo>(Make.Obj("GameGizmo"), g =>
		{
			g.cross = Make.Sprite("gizmo_cross", 0.4f, 0.4f); g.crossPressed = Make.Sprite("gizmo_cross_pressed", 0.4f, 0.4f);
			g.upArrow = Make.Sprite("gizmo_up", 0.4f, 0.4f); g.upArrowPressed = Make.Sprite("gizmo_up_pressed", 0.4f, 0.4f);
			g.downArrow = Make.Sprite("gizmo_down", 0.4f, 0.4f); g.downArrowPressed = Make.Sprite("gizmo_down_pressed", 0.4f, 0.4f);
		});

		Sticker("Sticker_Wolf", -1.5f, 0f, -0.1f);
		Sticker("Sticker_Tree", 0f, 0.5f, -0.2f);
		Sticker("Sticker_Basket", 1.5f, 0f, -0.3f);
	}

	static void Sticker(string name, float x, float y, float z)
	{
		GameObject go = Make.Obj(name, x, y, z);
		Make.Sprite(go, name.ToLower(), 2f, 2f, true);
		Make.Add<SceneUIHandling>(go);
	}
}
