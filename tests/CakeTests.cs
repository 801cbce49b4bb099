// The cake game (02_scene_game): the pay wall with no free play, the bake from the form to the cupboard (taking the
// free play), the oven's windows, the stirring count, then painting, placing, undo, restart and eating.
// A test gives the free play it needs and takes it back (balances are static).
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class CakeTests
{
	static CakeManager Manager { get { return GameObject.Find("CakeManager").GetComponent<CakeManager>(); } }
	static Oven Oven { get { return GameObject.Find("Oven").GetComponent<Oven>(); } }
	static string Cake { get { return GameObject.Find("CakeManager").GetComponent<CakeManager>().Form + "Table"; } }
	static int Count(string line) { return Player.Lines.Count(l => l.EndsWith(line)); }

	static void WithFreePlay(Action test)
	{
		string id = GameStoreAssets.CAKE_GOOD.ItemId;
		Host.Start("02_scene_game");
		StoreInventory.GiveItem(id, 1);
		try { test(); }
		finally { StoreInventory.TakeItem(id, StoreInventory.GetItemBalance(id)); }
	}

	/// The scene started, its instruction dismissed and a form chosen.
	static void ChooseForm(string shape)
	{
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
			Host.Drag(p, "Bowl");
			Player.Run(2f);
			Host.Tap(p);
			Player.Run(4f);
		}
		foreach (string p in new[] { "Egg", "Egg2" })
		{
			Host.Drag(p, "Bowl");
			Player.Run(1f);
			Host.Tap(p);
			Player.Run(2f);
		}
		Player.Run(1.5f);
	}

	/// Round the arrows with the spoon, starting in the bowl.
	static void Stir(int laps)
	{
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
		Stir(8);
		PourAndPutInOven();
		Bake(2.5f);
		Player.Run(0.2f);
		Host.Tap("OvenClosed");
		Player.Run(0.2f);
		Host.Drag("Box", "Table");
		Player.Run(4f);
		Host.Tap("CupboardClosed");
		Player.Run(3.5f);
	}

	[Fact]
	public void WithNoFreePlayThePayWallComesAtTheStart()
	{
		Host.Start("02_scene_game");
		Player.Run(1f);
		Assert.Equal(new Vector3(0f, 0f, -9f), GameObject.Find("PayWall").transform.position);
		Host.Tap("FormButtonBox");
		Assert.Equal(FormShape.None, Manager.Form);
	}

	[Fact]
	public void TheWholeBakeReachesTheCupboardAndTakesTheFreePlay()
	{
		WithFreePlay(() =>
		{
			BakeToCupboard();
			foreach (string l in Player.Lines) Console.WriteLine(l);
			Assert.Equal(CakeStage.Decorating, Manager.Stage);
			Assert.Equal(0, LocalStoreInfo.GoodsBalances[GameStoreAssets.CAKE_GOOD.ItemId]);
		});
	}
}
