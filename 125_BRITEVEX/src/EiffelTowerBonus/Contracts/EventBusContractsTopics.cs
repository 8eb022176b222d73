/*
 * Names the Vibration topic, the same text as in the FancyWheelsBonus contracts.
 */
namespace BRITEVEX.EiffelTowerBonus.Contracts
{
	static class EventBusContractsTopics
	{
		public const string VibrationTopic = "Vibration";
	}
}
