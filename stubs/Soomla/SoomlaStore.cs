// Stand-in for the Soomla store (in-app billing): the store's known items and their balances, kept in
// memory, starting at 0. The market never completes a purchase: it answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public abstract class VirtualGood
	{
		public string ItemId;
		protected VirtualGood(string itemId) { ItemId = itemId; }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string itemId) : base(itemId) { }
	}

	public class NonConsumableItem
	{
		public string ID;
		public NonConsumableItem(string id) { ID = id; }
	}

	public interface IStoreAssets
	{
		VirtualGood[] GetGoods();
		NonConsumableItem[] GetNonConsumableItems();
	}

	public static class StoreEvents
	{
		// item id, new balance
		public static Action<string, int> OnGoodBalanceChanged = delegate { };
	}

	public static class SoomlaStore
	{
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		public static void Initialize(IStoreAssets assets)
		{
			foreach (VirtualGood good in assets.GetGoods())
				balances.TryAdd(good.ItemId, 0);
			foreach (NonConsumableItem item in assets.GetNonConsumableItems())
				balances.TryAdd(item.ID, 0);
		}

		public static void BuyMarketItem(string productId, string payload)
		{
			Debug.Log("Store: purchase of " + productId + " not completed (unpaid)");
		}
	}

	public static class StoreInventory
	{
		public static int GetItemBalance(string itemId)
		{
			return SoomlaStore.balances[itemId];
		}

		public static void GiveItem(string itemId, int amount)
		{
			SetBalance(itemId, GetItemBalance(itemId) + amount);
		}

		public static void TakeItem(string itemId, int amount)
		{
			SetBalance(itemId, Math.Max(0, GetItemBalance(itemId) - amount));
		}

		static void SetBalance(string itemId, int balance)
		{
			SoomlaStore.balances[itemId] = balance;
			// Real Soomla's OnGoodBalanceChanged passes the VirtualGood, its new balance and the
			// amount added, while this stub passes only the item id and the new balance.
			StoreEvents.OnGoodBalanceChanged(itemId, balance);
		}
	}
}
