namespace BRITEVEX.ProgressMap.Model
{
	public enum MapMode
	{
		/// <summary>
		/// Collection and Selection are the two modes of the map screen.
		/// </summary>
		Collection,
		Selection
	}
}
