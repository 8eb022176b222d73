/*
 * Lists the tabs; None is 0, so an unset DashesTabType holds None.
 */
namespace BRITEVEX.Dashes.Common
{
	public enum DashesTabType
	{
		None,
		Dashes,
		Rewards
	}
}
