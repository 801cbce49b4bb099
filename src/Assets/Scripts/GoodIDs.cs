// The goods of the store (GameStoreAssets) that give free plays, as chosen in the inspector (CounterNumber).
public enum GoodIDs
{
	/// <summary>
	/// Each value needs its store item id in LocalStoreInfo.VirtualGoodIDs; add the mapping with
	/// any new value.
	/// </summary>
	Cake,
	ForestWalk
}
