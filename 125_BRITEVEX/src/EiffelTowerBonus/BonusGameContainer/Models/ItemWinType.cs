/*
 * None is -1, so the next members take 0, 1 and 2, and default(ItemWinType) is Coins, not None.
 */
namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models
{
	public enum ItemWinType
	{
		None = -1,
		Coins,
		WinAll,
		Lose
	}
}
