/*
 * Names the Vibrate notification; FancyWheelsBonus declares the same string.
 */
namespace BRITEVEX.EiffelTowerBonus.Contracts
{
	static class EventBusContractsEvents
	{
		public const string VibrateNotification = "Vibrate";
	}
}
