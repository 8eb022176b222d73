/*
 * Names the Dashes bus notifications for opening the arena, changing tabs, the max offer, feature
 * state processing and info.
 */
namespace BRITEVEX.Dashes.Contracts
{
	static class EventBusContractsEvents
	{
		/// <summary>
		/// OpenDashesArena is declared with the same text in the machine icon and regular challenge
		/// contracts too.
		/// </summary>
		public const string OpenDashesArenaNotification = "OpenDashesArena";
		/// <summary>
		/// ChangesDashesTab and DashesTabChanged are different strings, so a listener on one never
		/// receives the other.
		/// </summary>
		public const string ChangesDashesTabNotification = "ChangesDashesTab";
		public const string ShowDashMaxOfferNotification = "ShowDashMaxOffer";
		public const string ProcessFeatureStateNotification = "ProcessFeatureState";
		public const string OpenInfoNotification = "OpenInfo";
		public const string DashesTabChangedNotification = "DashesTabChanged";
	}
}
