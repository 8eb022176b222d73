/*
 * String names for the auctions internal bus topic and its events. These cover start and finish
 * pairs for the intro, collect and recovery flows, widget animation signals, and recovery
 * triggers.
 */
namespace BRITEVEX.Auctions.EventBus
{
	public class AuctionsEventBus
	{	
		/// <summary>
		/// This is the topic name, and the other constants are event names; each constant's value
		/// matches its own name.
		/// </summary>
		public const string AuctionsInternalTopic = "AuctionsInternalTopic";
		public const string AuctionsIntroFlowStarted = "AuctionsIntroFlowStarted";
		public const string AuctionsIntroFlowFinished = "AuctionsIntroFlowFinished";
		public const string AuctionsCollectFlowStarted = "AuctionsCollectFlowStarted";
		public const string AuctionsCollectFlowFinished = "AuctionsCollectFlowFinished";
		public const string AuctionsRecoveryFlowStarted = "AuctionsRecoveryFlowStarted";
		public const string AuctionsRecoveryFlowFinished = "AuctionsRecoveryFlowFinished";
		public const string NextChallengeStarted = "NextChallengeStarted";
		
		public const string WidgetAnimationStarted = "WidgetAnimationStarted";
		public const string WidgetAnimationFinished = "WidgetAnimationFinished";
		public const string WidgetShowFlyingCaseAnimation = "WidgetShowFlyingCaseAnimation";
		
		/// <summary>
		/// Triggers that start recovery for an auction, for a collected item, or for items.
		/// </summary>
		public const string StartAuctionRecovery = "StartAuctionRecovery";
		public const string StartItemCollectedRecovery = "StartItemCollectedRecovery";
		public const string StartItemsRecovery = "StartItemsRecovery";
	}
}
