/*
 * Topic names the saga module uses on the event bus: its own, plus machines, arena, tutorial,
 * social lift and saga jackpot, each prefixed with BRITEVEX.
 */
namespace BRITEVEX.Saga.Contracts
{
	internal static class EventBusContractsTopics
	{
		public const string SMSagaTopic = "BRITEVEX.Saga";
		public const string SMMachinesTopic = "BRITEVEX.Machines";
		public const string SMArenaTopic = "BRITEVEX.Arena";
		public const string SMTutorialTopic = "BRITEVEX.Tutorial";
		public const string SMSocialLiftTopic = "BRITEVEX.SocialLift";
		public const string SMSagaJackpotTopic = "BRITEVEX.SagaJackpot";
	}
}
