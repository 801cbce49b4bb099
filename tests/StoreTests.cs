// The store on the title screen: the pay wall's buy button behind the parental gate, the purchase answered unpaid,
// and the contents buttons locked or counting the free plays.
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// The log line for a full-game purchase that ends unpaid; counting it tells whether a purchase
	/// was asked for.
	/// </summary>
	const string Purchase = "Store: purchase of full_game not completed (unpaid)";

	/// Buy on the title, its instruction panel tapped away, then the pay wall's buy button: the gate shows.
	static void ShowTheGate()
	{
		Host.Start("00_title");
		Host.Tap("Buy");
		Player.Run(1f);
		Host.Tap("InstructionPanel");
		Player.Run(1f);
		Host.Tap("BuyButton");
		Assert.True(GameObject.Find("ParentalGate"));
	}

	[Fact]
	public void TheGateAsksForThePurchaseOnlyAfterTheHoldAndItStaysUnpaid()
	{
		ShowTheGate();
		// A plain tap, and then a two-second hold, must not ask for the purchase; only the longer
		// hold below does.
		Host.Tap("ParentalGate");
		Host.Hold("ParentalGate", 2f);
		Player.Run(2f);
		Assert.Equal(0, Count(Purchase));
		Assert.True(GameObject.Find("ParentalGate"));
		// The longer hold asks for the purchase exactly once and closes the gate; the purchase
		// stays unpaid, so full_game is false and Buy remains.
		Host.Hold("ParentalGate", 3.2f);
		Assert.Equal(1, Count(Purchase));
		Assert.False(GameObject.Find("ParentalGate"));
		Player.Run(1f);
		Assert.False(LocalStoreInfo.full_game);
		Assert.True(GameObject.Find("Buy"));
	}

	[Fact]
	public void TheCloseButtonHidesTheGateAndNothingIsBought()
	{
		ShowTheGate();
		// A long press on the close button hides the gate without asking for the purchase.
		Player.Press(Host.Point("ParentalGateClose"));
		Player.Run(2f);
		Player.Release();
		Player.Frame();
		Assert.False(GameObject.Find("ParentalGate"));
		Player.Run(2f);
		Assert.Equal(0, Count(Purchase));
	}

	[Fact]
	public void AGameWithNoFreePlayIsLockedAndSummonsThePayWall()
	{
		Host.Start("00_title");
		Player.Run(0.2f);
		Assert.True(GameObject.Find("Game3").GetComponent<Title_Contents_Button>().locked);
		Host.Tap("Game3");
		Player.Run(1f);
		Assert.Equal(0, Count("load level 03_scene_game"));
		// The pay wall now covers the Play button's spot and catches taps there.
		Assert.Equal(GameObject.Find("PayWall").collider2D, Player.HitTest(Host.Point("Play")));
		Host.Tap("Page3");
		// Because matching is by EndsWith, this counts only the page load and not 03_scene_game,
		// so the locked game's page still opens.
		Assert.Equal(1, Count("load level 03_scene"));
	}

	[Fact]
	public void FreePlaysUnlockAGameAndItsCounterFollowsTheBalance()
	{
		// With two free plays, the counter sprite follows each change in the balance a frame
		// later, and the game locks when the balance reaches zero.
		WithItem(GameStoreAssets.CAKE_GOOD.ItemId, 2, () =>
		{
			Host.Start("00_title");
			Player.Run(0.2f);
			SpriteRenderer counter = GameObject.Find("CounterNumber2").GetComponent<SpriteRenderer>();
			Assert.Equal("number_2", counter.sprite.name);
			StoreInventory.TakeItem(GameStoreAssets.CAKE_GOOD.ItemId, 1);
			Player.Frame();
			Assert.Equal("number_1", counter.sprite.name);
			Assert.False(GameObject.Find("Game2").GetComponent<Title_Contents_Button>().locked);
			StoreInventory.TakeItem(GameStoreAssets.CAKE_GOOD.ItemId, 1);
			Player.Frame();
			Assert.Equal("number_0", counter.sprite.name);
			Assert.True(GameObject.Find("Game2").GetComponent<Title_Contents_Button>().locked);
		});
		// With one play, a tap on the unlocked game loads it; WithItem takes back whatever balance
		// remains.
		WithItem(GameStoreAssets.CAKE_GOOD.ItemId, 1, () =>
		{
			Host.Start("00_title");
			Host.Tap("Game2");
			Assert.Equal(1, Count("load level 02_scene_game"));
		});
	}

	[Fact]
	public void OwningTheFullGameRemovesBuyAndTheCountersAndOpensEveryGame()
	{
		Host.Start("00_title");
		// The title runs before the item is given, so the screen must react to the full game
		// arriving while it runs; once WithItem takes the item back, full_game is false again.
		WithItem(GameStoreAssets.FULL_GAME_NONCONS.ID, 1, () =>
		{
			Player.Run(0.2f);
			Assert.True(LocalStoreInfo.full_game);
			Assert.False(GameObject.Find("Buy"));
			Assert.False(GameObject.Find("Counter2"));
			Assert.False(GameObject.Find("Counter3"));
			Host.Tap("Game3");
			Assert.Equal(1, Count("load level 03_scene_game"));
		});
		Assert.False(LocalStoreInfo.full_game);
	}
}
