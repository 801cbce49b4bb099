// The sticker scene (04_scene_game): a tap selects a sticker (the gizmo moves onto it, it comes to the front),
// a tap on the background deselects.
using System.Linq;
using UnityEngine;
using Xunit;

public class StickerTests
{
	/// <summary>
	/// Looks a sticker up by its GameObject name; GameObject.Find returns null for a missing name,
	/// so a renamed sticker fails with a null reference here rather than at an assertion.
	/// </summary>
	static SceneUIHandling Sticker(string name) { return GameObject.Find(name).GetComponent<SceneUIHandling>(); }

	[Fact]
	public void TappedStickerComesToTheFrontUnderTheGizmoAndTheOtherIsDeselected()
	{
		Host.Start("04_scene_game");
		SceneUIHandling wolf = Sticker("Sticker_Wolf"), tree = Sticker("Sticker_Tree"), basket = Sticker("Sticker_Basket");
		GameObject gizmo = GameObject.Find("Gizmo");
		// A point where the tree and the wolf overlap: the tree is hit there before the tap and
		// the wolf after it, which is how coming to the front is checked.
		Vector2 overlap = new Vector2(-0.75f, 0.25f);
		Assert.Equal(tree.collider2D, Player.HitTest(overlap));
		Host.Tap("Sticker_Wolf");
		Assert.True(wolf.selected);
		Assert.True(gizmo.renderer.enabled);
		Assert.Equal((Vector2)wolf.transform.position, (Vector2)gizmo.transform.position);
		// Front means a smaller z here, so the selected sticker must lie below both others in z.
		Assert.True(wolf.transform.position.z < tree.transform.position.z && wolf.transform.position.z < basket.transform.position.z);
		Assert.Equal(wolf.collider2D, Player.HitTest(overlap));
		Host.Tap("Sticker_Tree");
		Assert.False(wolf.selected);
		Assert.True(tree.selected);
		Assert.Equal(tree.collider2D, Player.HitTest(overlap));
		// Back to front this reads basket, wolf, tree: the newly tapped tree goes ahead, and the
		// wolf keeps its place in front of the basket.
		float[] z = new[] { basket, wolf, tree }.Select(s => s.transform.position.z).ToArray();
		Assert.True(z[0] > z[1] && z[1] > z[2]);
	}

	[Fact]
	public void TapOnTheBackgroundDeselectsAndHidesTheGizmo()
	{
		Host.Start("04_scene_game");
		Host.Tap("Sticker_Basket");
		Assert.True(Sticker("Sticker_Basket").selected);
		// A press and release on empty background, with a frame after each.
		Player.Press(new Vector2(0f, -3f)); Player.Frame(); Player.Release(); Player.Frame();
		Assert.False(Sticker("Sticker_Basket").selected);
		Assert.False(GameObject.Find("Gizmo").renderer.enabled);
	}

	[Fact]
	public void TheCornerGizmoHidesWhenClearedAndComesBackOnTheSameSticker()
	{
		Host.Start("04_scene_game");
		GameGizmo gizmo = GameObject.Find("GameGizmo").GetComponent<GameGizmo>();
		GameObject basket = GameObject.Find("Sticker_Basket");
		// The selection is set and cleared through the property alone, with no tap, and the corner
		// cross must follow it.
		gizmo.SelectedObject = basket;
		gizmo.SelectedObject = null;
		Assert.False(GameObject.Find("gizmo_cross").renderer.enabled);
		gizmo.SelectedObject = basket;
		Assert.True(GameObject.Find("gizmo_cross").renderer.enabled);
		// The cross sits on the maximum corner of the sticker's renderer bounds, compared in x and
		// y only.
		Assert.Equal((Vector2)basket.renderer.bounds.max, (Vector2)GameObject.Find("gizmo_cross").transform.position);
	}
}
