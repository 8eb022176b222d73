namespace BRITEVEX.ProgressMap.Model
{
	public enum MapMode
	{
		/// <summary>
		/// Collection and Selection are the two modes of the map screen.
		/// </summary>
		Collection,
		Selection,
		/// <summary>The map only viewed while an item is in progress: the collection mode (125/FarmMarketMap).</summary>
		View = Collection
	}
}
