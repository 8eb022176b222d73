namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
	public enum ItemType
	{
		/// <summary>
		/// None is -1, so Multiplier starts at 0.
		/// </summary>
		None = -1,
		Multiplier,
		Collect,
		KeepPlaying
	}
}
