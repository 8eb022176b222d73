/*
 * Names the super challenges topic, the same string as in the common contracts.
 */
namespace BRITEVEX.Dashes.SuperChallenges.Contracts
{
	static class EventBusContractsTopics
	{
		public const string SMDashesSuperChallengesTopic = "BRITEVEX.Dashes.SuperChallenges";
	}
}
