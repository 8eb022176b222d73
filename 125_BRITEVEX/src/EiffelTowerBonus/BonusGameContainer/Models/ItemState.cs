namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models
{
	/// <summary>
	/// Display state of a bonus item.
	/// </summary>
	public enum ItemState
	{
		Default,
		Static,
		Dim,
		Win,
		Lose,
		// The names the data builder gives them: a dimmed item, an item left as it is, and a winning one.
		DimState = Dim,
		NotActive = Static,
		Active = Win
	}
}
