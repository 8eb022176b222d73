namespace BRITEVEX.Saga.Contracts
{
	internal static class EventBusContractsTopics
	{
		/// <summary>
		/// Saga sends on the topics of other modules too, so each name must match what that module
		/// uses.
		/// </summary>
		public const string SMSagaTopic = "SM.Saga";
		public const string SMMachinesTopic = "SM.Machines";
		public const string SMArenaTopic = "SM.Arena";
		public const string SMTutorialTopic = "SM.Tutorial";
		public const string SMSocialLiftTopic = "SM.SocialLift";
		public const string SMSagaJackpotTopic = "SM.SagaJackpot";
	}
}
