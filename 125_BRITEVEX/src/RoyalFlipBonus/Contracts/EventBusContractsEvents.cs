/*
 * Event bus notification name used by the royal flip bonus module.
 */
namespace BRITEVEX.RoyalFlipBonus.Contracts
{
	internal static class EventBusContractsEvents
	{
		public const string VibrateNotification = "Vibrate";
	}
}
