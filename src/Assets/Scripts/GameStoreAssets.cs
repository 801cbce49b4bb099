namespace Soomla.Store
{
	// The game's goods: one free play of a game is one good; the full game is a non-consumable.
	public class GameStoreAssets : IStoreAssets
	{
		/// <summary>
		/// These ids key GoodsBalances and every store call, so keep them stable.
		/// </summary>
		public static SingleUseVG CAKE_GOOD = new SingleUseVG("cake_good");
		public static SingleUseVG FORESTWALK_GOOD = new SingleUseVG("forestwalk_good");
		public static NonConsumableItem FULL_GAME_NONCONS = new NonConsumableItem("full_game");

		public VirtualGood[] GetGoods()
		{
			return new VirtualGood[] { CAKE_GOOD, FORESTWALK_GOOD };
		}

		public NonConsumableItem[] GetNonConsumableItems()
		{
			return new NonConsumableItem[] { FULL_GAME_NONCONS };
		}
	}
}
