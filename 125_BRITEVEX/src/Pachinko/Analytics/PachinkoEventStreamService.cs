/*
 * Sends Ballinko game analytics and purchase-funnel events through the shared analytics object.
 * Each Track method creates an event from the event factory and hands it to LogEvent, which builds
 * and logs it. Failure reasons are first turned into fixed string codes through the two lookup
 * tables. The Log methods build monetization and buy-action events, tag them with the
 * "transaction" funnel and log them directly.
 */
using System.Collections.Generic;
using EventStreaming;
using SF.Common.Model;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Payments.API.Analytics;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.Pachinko.Analytics
{
	public class PachinkoEventStreamService
	{
		private readonly SlotomaniaAnalytics _analytics;
		private readonly IApplicationStateHolder _applicationStateHolder;

		/// <summary>
		/// Indexing this table with a reason not listed here throws KeyNotFoundException, so any
		/// new GameStartFailReason needs an entry.
		/// </summary>
		private readonly Dictionary<GameStartFailReason, string> _startFailReasons = new Dictionary<GameStartFailReason, string>
		{
			{GameStartFailReason.CreationFlowStopped, "0"},
			{GameStartFailReason.AssetsFailedToLoad, "1"},
			{GameStartFailReason.StartGameRequestFailed, "2"},
			{GameStartFailReason.CantLoadBoardConfig, "3"},
		};

		/// <summary>
		/// Only two result-failure reasons are mapped; any other value throws on lookup in
		/// TrackGameResultPopupFailed.
		/// </summary>
		private readonly Dictionary<GameResultFailedReason, string> _resultFailedReasons = new Dictionary<GameResultFailedReason, string>
		{
			{GameResultFailedReason.CreationFlowStopped, "0"},
			{GameResultFailedReason.AssetsFailedToLoad, "1"},
		};

		public PachinkoEventStreamService(SlotomaniaAnalytics analytics, IApplicationStateHolder applicationStateHolder)
		{
			_analytics = analytics;
			_applicationStateHolder = applicationStateHolder;
		}

		public void TrackGameStartSuccess(string gameId)
		{
			LogEvent(ES.BallinkoGameStartSuccessEvent(gameId));
		}

		public void TrackGameStartFail(GameStartFailReason reason, string gameId)
		{
			string startFailReason = _startFailReasons[reason];
			LogEvent(ES.BallinkoGameStartFailEvent(startFailReason, gameId));
		}

		public void TrackDropBallClicked(int socketId, string gameId)
		{
			// Socket ids are sent as their decimal text, so 3 becomes "3".
			string stringId = socketId.ToString();
			LogEvent(ES.BallinkoDropBallClickedEvent(stringId, gameId));
		}

		public void TrackDropBallAnimationStarted(string gameId)
		{
			LogEvent(ES.BallinkoDropBallAnimationStartedEvent(gameId));
		}

		public void TrackDropBallAnimationFailed(string gameId)
		{
			LogEvent(ES.BallinkoDropBallAnimationFailedEvent(gameId));
		}

		public void TrackGameResultPopupShown(string gameId)
		{
			LogEvent(ES.BallinkoGameResultPopupShownEvent(gameId));
		}

		public void TrackGameResultPopupFailed(GameResultFailedReason reason, string gameId)
		{
			string startFailReason = _resultFailedReasons[reason];
			LogEvent(ES.BallinkoGameResultPopupFailedEvent(startFailReason, gameId));
		}

		public void TrackGameRewardCollectSuccess(string gameId)
		{
			LogEvent(ES.BallinkoGameRewardCollectSuccessEvent(gameId));
		}

		public void TrackGameRewardCollectFailed(string gameId)
		{
			LogEvent(ES.BallinkoGameRewardCollectFailedEvent(gameId));
		}

		/// <summary>
		/// Every Track method uses this, and these events go out without a funnel, unlike the Log
		/// methods below.
		/// </summary>
		private void LogEvent(EventStreamEvent streamEvent)
		{
			_analytics.LogEvent(_analytics.CreateEventBuilder(streamEvent).Build());
		}

		/// <summary>
		/// Adds the current application state and the "BUSINESS_MONITORING" label to the buy-action
		/// event.
		/// </summary>
		public void LogStartTransaction(TransactionSourceType transactionSourceType)
		{
			_analytics.LogEvent(
				_analytics
					.CreateEventBuilder(BuyActionEvents.UserBuyActionEvent(transactionSourceType, _applicationStateHolder.ApplicationState, "BUSINESS_MONITORING"))
					.ApplyFunnel("transaction")
					.Build());
		}

		public void LogUserBuy(SkuId skuId, double cost, string dialogName)
		{
			// The SKU id is sent as its ToString text, with an empty string as the first argument.
			_analytics.LogEvent(_analytics.CreateEventBuilder(MonetizationDialogImpressionEvents.MonetizationDialogUserActionCompletedEvent(string.Empty, skuId.ToString(), cost, dialogName))
				.ApplyFunnel("transaction")
				.Build());
		}

		public void LogImpressionSuccess(SkuId skuId, double cost, string dialogName)
		{
			_analytics.LogEvent(_analytics.CreateEventBuilder(MonetizationDialogImpressionEvents.MonetizationDialogImpressionSuccessEvent(string.Empty, skuId.ToString(), cost, dialogName))
				.ApplyFunnel("transaction")
				.Build());
		}

		public void LogPurchaseImpressionFailed(string dialogName)
		{
			// This event has no SKU or cost, so empty strings and zero are passed along with the
			// dialog name.
			_analytics.LogEvent(_analytics.CreateEventBuilder(MonetizationDialogImpressionEvents.MonetizationDialogImpressionFailEvent(string.Empty, string.Empty, 0, dialogName))
				.ApplyFunnel("transaction")
				.Build());
		}
		public void LogFailedPurchase(SkuId skuId, double cost, string dialogName)
		{
			// Unlike the other monetization events, this one passes null rather than an empty
			// string as its first argument.
			_analytics.LogEvent(_analytics.CreateEventBuilder(MonetizationDialogImpressionEvents.MonetizationDialogUserActionCancelledEvent(null, skuId.ToString(), cost, dialogName))
				.ApplyFunnel("transaction")
				.Build());
		}
	}
}
