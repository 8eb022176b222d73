/*
 * Names the root Dashes topic and its Bar subtopic as dotted strings.
 */
namespace BRITEVEX.Dashes.Contracts
{
	static class EventBusContractsTopics
	{
		public const string SMDashesTopic = "BRITEVEX.Dashes";
		public const string SMDashesBarTopic = "BRITEVEX.Dashes.Bar";
	}
}
