/*
 * Subscribes to five message types through IRenvatraMessagingService and sends each message to its
 * own typed listener, which consumers reach through the read-only listener properties. Subscribing
 * starts in the constructor and runs asynchronously, one subscription at a time. Each subscription
 * handle is collected so that Dispose can release it. A single cancellation token, cancelled in
 * Dispose, stops any subscription still pending. A handle that arrives after disposal is disposed
 * immediately instead of being kept.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.CasinoGuard.Dto.MessagePayload;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.Messaging;

namespace BRITEVEX.CasinoGuard.Service.Messaging
{
	public class CasinoGuardMessagingService : IDisposable, ICasinoGuardMessageService
	{
		/// <summary>
		/// These strings are the message types sent to AddSubscription; changing one stops delivery
		/// for that listener.
		/// </summary>
		public const string StartMessageType    = "casinoGuard.challenge.started";
		public const string InProgressMessageType = "casinoGuard.challenge.inProgress";
		public const string CompleteMessageType = "casinoGuard.challenge.completed";
		public const string RaidAlertMessageType = "casinoGuard.raid.incoming";

		/// <summary>
		/// Progress messages share a generic type, so the package and rule ids below are used to
		/// filter for this feature's messages.
		/// </summary>
		public const string ProgressMessageType = "RuleEngine.GoalProgressed";
		public const string ProgressPackageId = "casino-guard";
		public const string ProgressRuleId = "305000001";

		private readonly IRenvatraMessagingService _messagingService;

		/// <summary>
		/// The token is cancelled only in Dispose, and it serves as the disposal flag that
		/// AddOrDispose checks.
		/// </summary>
		private readonly CancellationTokenSource _disposeTokenSource;
		
		/// <summary>
		/// This list holds subscription handles, and only those added before disposal.
		/// </summary>
		private readonly List<IDisposable> _subscriptions;
		private readonly CasinoGuardMessageListener<CasinoGuardChallengeStartPayload> _startedListener;
		private readonly CasinoGuardMessageListener<CasinoGuardChallengeInProgressPayload> _inProgressListener;
		private readonly CasinoGuardMessageListener<CasinoGuardChallengeCompletePayload> _completeListener;
		private readonly CasinoGuardMessageListener<CasinoGuardRaidAlertPayload> _raidAlertListener;
		private readonly CasinoGuardMessageListener<CasinoGuardRuleEnginePayload> _progressListener;

		public ICasinoGuardMessageListener<CasinoGuardChallengeStartPayload> StartedListener => _startedListener;
		public ICasinoGuardMessageListener<CasinoGuardChallengeInProgressPayload> InProgressListener => _inProgressListener;
		public ICasinoGuardMessageListener<CasinoGuardChallengeCompletePayload> CompleteListener => _completeListener;
		public ICasinoGuardMessageListener<CasinoGuardRaidAlertPayload> RaidAlertListener => _raidAlertListener;
		public ICasinoGuardMessageListener<CasinoGuardRuleEnginePayload> ProgressListener => _progressListener;

		public CasinoGuardMessagingService(IRenvatraMessagingService messagingService)
		{
			_messagingService = messagingService;
			_disposeTokenSource = new CancellationTokenSource();
			_subscriptions = new List<IDisposable>();
			// The two boolean arguments differ per listener; their meaning is defined by
			// CasinoGuardMessageListener.
			_startedListener = new CasinoGuardMessageListener<CasinoGuardChallengeStartPayload>(true, true);
			_inProgressListener = new CasinoGuardMessageListener<CasinoGuardChallengeInProgressPayload>(true, true);
			_completeListener = new CasinoGuardMessageListener<CasinoGuardChallengeCompletePayload>(true, false);
			_raidAlertListener = new CasinoGuardMessageListener<CasinoGuardRaidAlertPayload>(true, true);
			_progressListener = new CasinoGuardMessageListener<CasinoGuardRuleEnginePayload>(false, true);
			// The task is not awaited, so the constructor returns before any subscription exists
			// and the subscriptions become active later.
			Subscribe();
		}

		private async Task Subscribe()
		{
			try
			{
				// Cancellation is the expected result of Dispose running during subscription, so
				// it is swallowed.
				await AddSubscriptions();
			}
			catch (OperationCanceledException)
			{
			}
		}

		/// <summary>
		/// The subscriptions are awaited in order, so each one starts only after the previous one
		/// has completed. The three challenge messages use ReplayDirectly, while raid alerts and
		/// rule-engine progress use DontReplay.
		/// </summary>
		private async Task AddSubscriptions()
		{
			var cancellationToken = _disposeTokenSource.Token;

			AddOrDispose(await _messagingService.AddSubscription<CasinoGuardChallengeStartPayload>(_startedListener.HandleMessage,
				StartMessageType, MessageReplayMode.ReplayDirectly, cancellationToken));
			AddOrDispose(await _messagingService.AddSubscription<CasinoGuardChallengeInProgressPayload>(_inProgressListener.HandleMessage,
				InProgressMessageType, MessageReplayMode.ReplayDirectly, cancellationToken));
			AddOrDispose(await _messagingService.AddSubscription<CasinoGuardChallengeCompletePayload>(_completeListener.HandleMessage,
				CompleteMessageType, MessageReplayMode.ReplayDirectly, cancellationToken));
			AddOrDispose(await _messagingService.AddSubscription<CasinoGuardRaidAlertPayload>(_raidAlertListener.HandleMessage,
				RaidAlertMessageType, MessageReplayMode.DontReplay, cancellationToken));
			// Only messages with a non-null payload whose packageId is "casino-guard" and whose
			// ruleId is "305000001" reach the listener. A payload with the right package but a
			// different rule is dropped.
			AddOrDispose(await _messagingService.AddSubscription<CasinoGuardRuleEnginePayload>(_progressListener.HandleMessage,
				ProgressMessageType, MessageReplayMode.DontReplay, cancellationToken, m => m.Payload != null && m.Payload.packageId == ProgressPackageId && m.Payload.ruleId == ProgressRuleId));
		}

		private void AddOrDispose(IDisposable subscription)
		{
			// If Dispose has already run, the handle is released at once rather than stored. The
			// null-conditional operator covers a missing handle.
			if (_disposeTokenSource.IsCancellationRequested)
			{
				subscription?.Dispose();
				return;
			}
			_subscriptions.Add(subscription);
		}

		/// <summary>
		/// Subscriptions are disposed before the listeners so no handler fires on a disposed
		/// listener. The progress listener is disposed here too.
		/// </summary>
		public void Dispose()
		{
			_subscriptions.DisposeAll();
			_startedListener.Dispose();
			_inProgressListener.Dispose();
			_completeListener.Dispose();
			_raidAlertListener.Dispose();
			_progressListener.Dispose();
			// Cancelling aborts any AddSubscription still awaiting; a subscription that completes
			// after this point is disposed on arrival.
			_disposeTokenSource.Cancel();
			_disposeTokenSource.Dispose();
		}
	}
}
