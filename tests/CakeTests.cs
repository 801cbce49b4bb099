// The cake game (02_scene_game): the pay wall with no free play, the bake from the form to the cupboard (taking the
// free play), the oven's windows, the stirring count, then painting, placing, undo, restart and eating.
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class CakeTests
{
	static CakeManager Manager { get { return GameObject.Find("CakeManager").GetComponent<CakeManager>(); } }
	static Oven Oven { get { return GameObject.Find("Oven").GetComponent<Oven>(); } }
	/// <summary>
	/// This is the name of the chosen form's copy on the table, such as BoxTable when Form is Box.
	/// </summary>
	static string Cake { get { return GameObject.Find("CakeManager").GetComponent<CakeManager>().Form + "Table"; } }
	const string OverBowl = "-1.5,-0.5";
	/// <summary>
	/// The tests give this item a balance of 1 as the free play. A good bake brings it to 0, while
	/// a burnt bake leaves it at 1.
	/// </summary>
	static string Good { get { return GameStoreAssets.CAKE_GOOD.ItemId; } }

	/// The scene started, its instruction dismissed and a form chosen.
	static void ChooseForm(string shape)
	{
		// Player.Run turns seconds into whole frames. At the default StepSeconds of 1/30, 0.7 s is
		// 21 frames and 1.2 s is 36.
		Host.Start("02_scene_game");
		Player.Run(0.7f);
		Host.Tap("InstructionPanel");
		Player.Run(0.7f);
		Host.Tap("FormButton" + shape);
		Player.Run(1.2f);
	}

	static void AddProducts()
	{
		foreach (string p in new[] { "Milk", "Sugar", "Flour", "Oil" })
		{
			Host.Drag(p, OverBowl);
			Player.Run(2f);
			Host.Tap(p);
			Player.Run(4f);
		}
		foreach (string p in new[] { "Egg", "Egg2" })
		{
			Host.Drag(p, OverBowl);
			Player.Run(1f);
			Host.Tap(p);
			Player.Run(2f);
		}
		Player.Run(1.5f);
	}

	/// Round the arrows with the spoon, starting in the bowl.
	static void Stir(int laps)
	{
		// The whole path is one drag, so the spoon is never let go between laps. For example,
		// Stir(2) gives BowlTrigger followed by Arrow1 to Arrow5 twice, which is eleven points.
		string[] path = new[] { "BowlTrigger" }.Concat(Enumerable.Repeat(new[] { "Arrow1", "Arrow2", "Arrow3", "Arrow4", "Arrow5" }, laps).SelectMany(a => a)).ToArray();
		Host.Drag("Spoon", path);
	}

	static void PourAndPutInOven()
	{
		Player.Run(1.5f);
		Host.Drag("BowlPour", "Forms");
		Player.Run(2f);
		Host.Tap("BowlPour");
		Player.Run(4.5f);
		Host.Tap("OvenClosed");
		Player.Run(0.2f);
		// The form object carries the name of its FormShape value, as Box does in BakeToCupboard.
		Host.Drag(Manager.Form.ToString(), "Oven");
		Player.Run(1f);
		Host.Tap("OvenOpened");
		Player.Run(0.2f);
	}

	/// Press the button, wait, press again.
	static void Bake(float wait)
	{
		Host.Tap("Button");
		Player.Run(wait);
		Host.Tap("Button");
	}

	static void BakeToCupboard()
	{
		ChooseForm("Box");
		AddProducts();
		Stir(7);
		PourAndPutInOven();
		// A second press 2.5 s after the first falls inside the oven's window. The oven test shows
		// that 1 s is too early and 3.4 s too late.
		Bake(2.5f);
		Player.Run(0.2f);
		Host.Tap("OvenClosed");
		Player.Run(0.2f);
		Host.Drag("Box", "Table");
		Player.Run(4f);
		Host.Tap("CupboardClosed");
		Player.Run(3.5f);
	}

	/// The decorating corner: baked with a free play, the cupboard open and the decoration buttons shown.
	static void Decorate()
	{
		WithItem(Good, 1, BakeToCupboard);
		Player.Run(0.5f);
	}

	static GameObject[] Spots { get { return GameObject.FindGameObjectsWithTag("DecorationItem"); } }
	/// <summary>
	/// This reads BoxTable, so it fits only a cake baked in the Box form, which is what Decorate
	/// bakes.
	/// </summary>
	static Texture2D CakeTexture { get { return GameObject.Find("BoxTable").GetComponent<SpriteRenderer>().sprite.texture; } }

	static void OpenJar(string jar, string item)
	{
		Host.Tap(jar);
		Player.Run(1.2f);
		Host.Tap(item);
		Player.Run(0.3f);
	}

	[Fact]
	public void WithNoFreePlayThePayWallComesAtTheStartAndTheGameCanStillBeLeft()
	{
		Host.Start("02_scene_game");
		Player.Run(1f);
		Assert.Equal(new Vector3(0f, 0f, -9f), GameObject.Find("PayWall").transform.position);
		Host.Tap("InstructionPanel");
		Player.Run(1f);
		Assert.False(GameObject.Find("InstructionPanel").GetComponent<InstructionPanel>().isActive);
		Host.Tap("FormButtonBox");
		// While the pay wall is up, tapping a form leaves Form at None.
		Assert.Equal(FormShape.None, Manager.Form);
		Host.Tap("UI_Contents");
		Player.Run(1.5f);
		Assert.Equal(1, Count("load level 02_scene"));
	}

	[Fact]
	public void TheWholeBakeReachesTheCupboardAndTakesTheFreePlay()
	{
		WithItem(Good, 1, () =>
		{
			BakeToCupboard();
			Assert.Equal(0, LocalStoreInfo.GoodsBalances[Good]);
		});
		Assert.Equal(CakeStage.Decorating, Manager.Stage);
		Assert.Equal(1, Count("sound minigame2_baking_done"));
		Assert.Equal(1, Count("sound minigame2_cake_on_cupboard"));
		Assert.True(GameObject.Find("BoxTable"));
		Assert.True(new Vector3(-7f, 0.9f, -0.5f) == GameObject.Find("Box").transform.position);
		Assert.False(GameObject.Find("CupboardClosed"));
		Assert.True(GameObject.Find("UI_Undo").collider2D.enabled);
		Assert.Equal(1, Count("sound minigame2_start_deco"));
	}

	[Fact]
	public void TheOvenReadsTooEarlyAndTooLateAndRunsThePointerBackUntilTheRightWindow()
	{
		WithItem(Good, 1, () =>
		{
			ChooseForm("Star");
			AddProducts();
			Stir(7);
			PourAndPutInOven();
			// After 1 s the too-early sound plays, and after 3.4 s the too-late sound. A single
			// press left for 4.5 s burns the cake: g2_oven_bad plays, a second too-late sound
			// follows, CakeBaked stays false and the free play is kept. Only the 2.5 s bake uses
			// the free play.
			Bake(1f);
			Assert.Equal(1, Count("sound minigame2_baking_too_early"));
			Player.Run(1f);
			Assert.True(Oven.CanStartBake);
			Bake(3.4f);
			Assert.Equal(1, Count("sound minigame2_baking_too_late"));
			Player.Run(1f);
			Host.Tap("Button");
			Player.Run(4.5f);
			Assert.Equal(1, Count("sound g2_oven_bad"));
			Assert.Equal(2, Count("sound minigame2_baking_too_late"));
			Assert.False(Oven.CakeBaked);
			Player.Run(2f);
			Assert.Equal(1, LocalStoreInfo.GoodsBalances[Good]);
			Bake(2.5f);
			Assert.True(Oven.CakeBaked);
			Assert.Equal(0, LocalStoreInfo.GoodsBalances[Good]);
		});
	}

	[Fact]
	public void StirringCountsRoundsOfTheArrowsAndPausesWhenTheSpoonIsLetGo()
	{
		WithItem(Good, 1, () =>
		{
			ChooseForm("Heart");
			AddProducts();
			Assert.Equal(StirStage.None, Manager.Stirs);
			// Three laps leave the count anywhere from 2 to 5 and the stage still at Stiring. Once
			// the drag ends, the stirring animation's speed is 0.
			Stir(3);
			Assert.Equal(CakeStage.Stiring, Manager.Stage);
			Assert.InRange((int)Manager.Stirs, 2, 5);
			Player.Run(1f);
			Assert.Equal(0f, GameObject.Find("PouringAndStiring").animation["PouringStiring"].speed);
			// Five more laps, eight in all, finish the stirring. Bowl and Spoon are gone, BowlPour
			// is present, and only the chosen Heart form remains.
			Stir(5);
			Player.Run(1.5f);
			Assert.Equal(CakeStage.Pouring, Manager.Stage);
			Assert.False(GameObject.Find("Bowl"));
			Assert.True(GameObject.Find("BowlPour"));
			Assert.False(GameObject.Find("Spoon"));
			Assert.False(GameObject.Find("Box"));
			Assert.True(GameObject.Find("Heart"));
		});
	}

	[Fact]
	public void DecoratingPaintsPlacesUndoesRestartsAndTheCakeIsEatenToTheReward()
	{
		Decorate();
		// Pixel (200,20) must stay blank through the painting and again after the restart.
		Color blank = CakeTexture.GetPixel(200, 20);
		OpenJar("CupboardItemColor", "Color1");
		Host.Drag("BoxTable", "-3.2,1.2", "-1.8,1.4");
		Color pink = new Color(1f, 0.4f, 0.6f);
		foreach (Vector2 px in new[] { new Vector2(60, 150), new Vector2(130, 150), new Vector2(340, 190) })
			Assert.Equal(pink, CakeTexture.GetPixel((int)px.x, (int)px.y));
		Assert.Equal(blank, CakeTexture.GetPixel(200, 20));

		OpenJar("CupboardItemDeco", "Cherry");
		// The tap on the cake places a cherry. The tap at 0,-1 and the drag from BoxTable add
		// none, so a single spot remains, which the next drag moves to -2,1.
		Host.Tap("-2.2,0.9");
		Host.Tap("0,-1");
		Host.Drag("BoxTable", "0,1.2");
		Assert.Single(Spots);
		Host.Drag("-2.2,0.9", "-2,1");
		Assert.True(new Vector2(-2f, 1f) == (Vector2)Spots[0].transform.position);
		// After a second cherry is placed, Undo leaves exactly one spot with its renderer enabled.
		Host.Tap("-3,1.5");
		Host.Tap("UI_Undo");
		Assert.Equal(1, Spots.Count(s => s.renderer.enabled));

		// One frame after the restart, every spot is gone and the painted pixel is blank again.
		Host.Tap("UI_RestartDeco");
		Player.Frame();
		Assert.Empty(Spots);
		Assert.Equal(blank, CakeTexture.GetPixel(60, 150));

		OpenJar("CupboardItemDeco", "Candle");
		Host.Tap("-2.2,0.9");
		Host.Tap("UI_EndDeco");
		Player.Run(2.5f);
		Assert.Equal(CakeStage.Eating, Manager.Stage);
		// After the decorating ends, the camera moves to (-2.5,1.2,-10) with size 2, and the
		// remaining decoration's alpha is 0.
		Assert.True(new Vector3(-2.5f, 1.2f, -10f) == Camera.main.transform.position);
		Assert.Equal(2f, Camera.main.orthographicSize);
		Assert.Equal(0f, Spots[0].GetComponent<SpriteRenderer>().color.a);
		// No reward text may exist before any of the four bites, and the loop checks this before
		// each tap.
		for (int i = 1; i <= 4; i++)
		{
			Assert.DoesNotContain(Player.Objects, g => g.GetComponent<RewardText_Script>() != null);
			Host.Tap("Bite" + i);
		}
		Assert.Equal(4, Player.Lines.Count(l => l.Contains("sound g2_cake_eat")));
		Assert.Contains(Player.Objects, g => g.GetComponent<RewardText_Script>() != null);
		// A tap 1 s after the last bite does not reload the level, but a tap 3.2 s after it does.
		Player.Run(1f);
		Host.Tap("0,0");
		Assert.Equal(0, Count("load level 02_scene_game"));
		Player.Run(2.2f);
		Host.Tap("0,0");
		Assert.Equal(1, Count("load level 02_scene_game"));
	}

	[Fact]
	public void OverlayDecorationsGoInFrontAndRandomFlipsTurnSomeAround()
	{
		Decorate();
		OpenJar("CupboardItemDeco", "Cherry");
		foreach (string at in new[] { "-3.2,0.7", "-2.6,0.7", "-2,0.7", "-3.2,1.2", "-2.6,1.2", "-2,1.2" }) Host.Tap(at);
		OpenJar("CupboardItemDeco", "Candle");
		Host.Tap("-2.3,1.6");
		GameObject[] cherries = Spots.Where(s => s.GetComponent<SpriteRenderer>().sprite.name == "cherry").ToArray();
		GameObject candle = Spots.Single(s => s.GetComponent<SpriteRenderer>().sprite.name == "candle");
		Assert.Equal(6, cherries.Length);
		// Both signs of scale x are expected among the six cherries, so the result depends on the
		// draws Random gives in this run.
		Assert.Contains(cherries, c => c.transform.localScale.x < 0f);
		Assert.Contains(cherries, c => c.transform.localScale.x > 0f);
		// Cherries sit at z -0.651 and the candle at -0.701, nearer the camera. The candle is also
		// scaled to 0.6 and marked inedible.
		Assert.All(cherries, c => Assert.Equal(-0.651f, c.transform.position.z, 3));
		Assert.Equal(-0.701f, candle.transform.position.z, 3);
		Assert.Equal(new Vector3(0.6f, 0.6f, 1f), candle.transform.localScale);
		Assert.True(candle.GetComponent<DecorationSpot>().inedible);
	}
}
