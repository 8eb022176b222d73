/*
 * Lists the five asset groups; MachineIcon is 0 and so the default, and Info is 4.
 */
namespace BRITEVEX.Dashes.Common.Assets
{
	public enum DashesFeatureAsset
	{
		MachineIcon,
		Arena,
		Rewards,
		DashMaxOffer,
		Info
	}
}
