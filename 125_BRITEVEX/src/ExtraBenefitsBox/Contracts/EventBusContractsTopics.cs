/*
 * Names the stamp cards topic, BRITEVEX plus a dotted suffix.
 */
namespace BRITEVEX.ExtraBenefitsBox.Contracts
{
	static class EventBusContractsTopics
	{
		public const string SMStampCardsTopic = "BRITEVEX.StampCards";
	}
}
