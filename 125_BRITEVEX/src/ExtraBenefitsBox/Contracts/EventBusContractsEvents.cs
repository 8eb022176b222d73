/*
 * Names the notifications for stamps being shown and for removing them.
 */
namespace BRITEVEX.ExtraBenefitsBox.Contracts
{
	static class EventBusContractsEvents
	{
		public const string ExtraBenefitsBoxStampsShownNotification = "ExtraBenefitsBoxStampsShown";
		public const string RemoveExtraBenefitsBoxStampsNotification = "RemoveExtraBenefitsBoxStamps";
	}
}
