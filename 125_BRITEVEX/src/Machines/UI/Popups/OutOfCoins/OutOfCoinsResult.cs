/*
 * Out-of-coins popup outcome: close or buy coins. Close is the default.
 */
namespace BRITEVEX.Machines.UI.Popups.OutOfCoins
{
	public enum OutOfCoinsResult
	{
		Close,
		BuyCoins,
	}
}
