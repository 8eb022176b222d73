/*
 * Names the event bus topic and the two event names that LootBoxRootController subscribes to;
 * requesters must use these exact strings.
 */
namespace BRITEVEX.LootBox.Contracts
{
	internal static class EventBusContractsTopics
	{
		public const string SMLootBoxTopic = "BRITEVEX.LootBox";
	}

	internal static class EventBusContractsEvents
	{
		public const string GetLootBoxesInfoNotification = "GetLootBoxesInfo";
		public const string OpenLootBoxNotification = "OpenLootBox";
	}
}
