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
		Lose
	}
}
