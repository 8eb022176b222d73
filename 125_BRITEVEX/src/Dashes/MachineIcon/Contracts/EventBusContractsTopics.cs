/*
 * Names three topics, root, machine icon and regular challenges, with values equal to those in the
 * common and regular challenge contracts.
 */
namespace BRITEVEX.Dashes.MachineIcon.Contracts
{
	static class EventBusContractsTopics
	{
		public const string SMDashesTopic = "BRITEVEX.Dashes";
		public const string SMDashesMachineIconTopic = "BRITEVEX.Dashes.MachineIcon";
		public const string SMDashesRegularChallengesTopic = "BRITEVEX.Dashes.RegularChallenges";
	}
}
