/*
 * Event bus topic name that the royal flip bonus uses for vibration.
 */
namespace BRITEVEX.RoyalFlipBonus.Contracts
{
	internal static class EventBusContractsTopics
	{
		public const string VibrationTopic = "Vibration";
	}
}
