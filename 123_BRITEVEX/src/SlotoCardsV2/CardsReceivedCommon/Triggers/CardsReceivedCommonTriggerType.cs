/*
 * Trigger type name strings shared across cards received: regular, login and exit machine.
 */
namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers
{
	public static class CardsReceivedCommonTriggerType
	{
		public const string Regular = "CardsReceivedRegularTrigger";
		public const string Login = "CardsReceivedLoginTrigger";
		public const string ExitMachine = "CardsReceivedExitMachineTrigger";
	}
}
