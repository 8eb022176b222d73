/*
 * Names the regular challenge, root and super challenge topics, with the same strings as the other
 * Dashes contract classes.
 */
namespace BRITEVEX.Dashes.RegularChallenges.Contracts
{
	static class EventBusContractsTopics
	{
		public const string SMDashesRegularChallengesTopic = "BRITEVEX.Dashes.RegularChallenges";
		public const string SMDashesTopic = "BRITEVEX.Dashes";
		public const string SMDashesSuperChallengesTopic = "BRITEVEX.Dashes.SuperChallenges";
	}
}
