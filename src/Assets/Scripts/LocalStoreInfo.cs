using System.Collections.Generic;

namespace Soomla.Store
{
	// The game's copy of the store: the balances of its goods and whether the full game is owned,
	// read when the store starts and kept up to date from the store's balance changes.
	public static class LocalStoreInfo
	{
		public static bool full_game = false;
		public static bool initialized = false;
		public static Dictionary<string, int> GoodsBalances = new Dictionary<string, int>();
		public static Dictionary<GoodIDs, string> VirtualGoodIDs = new Dictionary<GoodIDs, string>();

		public static void Init()
		{
			GameStoreAssets assets = new GameStoreAssets();
			// The store has to be initialized before balances are read below.
			SoomlaStore.Initialize(assets);

			VirtualGoodIDs[GoodIDs.Cake] = GameStoreAssets.CAKE_GOOD.ItemId;
			VirtualGoodIDs[GoodIDs.ForestWalk] = GameStoreAssets.FORESTWALK_GOOD.ItemId;

			foreach (VirtualGood good in assets.GetGoods())
				GoodsBalances[good.ItemId] = StoreInventory.GetItemBalance(good.ItemId);
			full_game = StoreInventory.GetItemBalance(GameStoreAssets.FULL_GAME_NONCONS.ID) > 0;

			// Unsubscribe first so that a second Init does not register the handler twice.
			StoreEvents.OnGoodBalanceChanged -= onGoodBalanceChanged;
			StoreEvents.OnGoodBalanceChanged += onGoodBalanceChanged;
			initialized = true;
		}

		static void onGoodBalanceChanged(string itemId, int balance)
		{
			// The full game arrives through the same event; any positive balance means it is
			// owned.
			if (itemId == GameStoreAssets.FULL_GAME_NONCONS.ID)
				full_game = balance > 0;
			else
				GoodsBalances[itemId] = balance;
		}
	}
}
