/*
 * Topic name string for the player profile module's event bus messages.
 */
namespace BRITEVEX.PlayerProfile.Contracts
{
	internal static class EventBusContractsTopics
	{
		public const string SMPlayerProfileTopic = "BRITEVEX.PlayerProfile";
	}
}
