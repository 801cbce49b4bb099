// What the test classes share: lookups in the player's log, and a store item given for one test and taken back
// after it (balances are static).
global using static Shared;
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;

public static class Shared
{
	/// How many log lines end with text (a line is "TIME TEXT"), whether one does, and the first that does (else -1).
	public static int Count(string text) { return Player.Lines.Count(l => l.EndsWith(text)); }
	public static bool Logged(string text) { return Index(text) >= 0; }
	public static int Index(string text) { return Player.Lines.FindIndex(l => l.EndsWith(text)); }

	/// Runs test with amount of the item (free plays of a game, or the full game) given, then takes the item back.
	public static void WithItem(string itemId, int amount, Action test)
	{
		// The store is initialised before any balance is given.
		LocalStoreInfo.Init();
		StoreInventory.GiveItem(itemId, amount);
		// The whole balance is taken, so the balance ends at zero even if the test changed it or
		// the item was owned before.
		try { test(); }
		finally { StoreInventory.TakeItem(itemId, StoreInventory.GetItemBalance(itemId)); }
	}
}
