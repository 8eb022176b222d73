/*
 * Names the bus topics for the machine icon and the regular and super challenges, each the root
 * text BRITEVEX.Dashes plus a dotted suffix.
 */
namespace BRITEVEX.Dashes.Common.Contracts
{
	static class EventBusContractsTopics
	{
		public const string SMDashesMachineIconTopic = "BRITEVEX.Dashes.MachineIcon";
		public const string SMDashesRegularChallengesTopic = "BRITEVEX.Dashes.RegularChallenges";
		public const string SMDashesSuperChallengesTopic = "BRITEVEX.Dashes.SuperChallenges";
	}
}
