/*
 * Decides when a pachinko game should open. Board ids come from several event-bus sources: wheel,
 * elevator, an open request, level-rush and gift bonus collections, and recovery. Each id must
 * pass the PachinkoEnabled segment check and is raised through GameReceived only while an arena or
 * slot has reported ready. With no such parent, the id is kept in _recoveryBoardId and
 * CheckRecovery replays it on the next ready event. Bonus-collection subscriptions exist only
 * between a ready and a closed event, while the rest are taken in the constructor and released in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Recovery.Api.EventBusParams;
using EventBus;
using EventBus.Extensions;
using XLog;
using BRITEVEX.Pachinko.Contracts;
using Monosyne.Ext;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Pachinko.Trigger.Service
{
	public class PachinkoTriggerService : IPachinkoTriggerNotifierService, IDisposable
	{
		/// <summary>
		/// OnPachinkoRecover matches this as a substring of each recoverable type name.
		/// </summary>
		private const string PachinkoRecoverType = "Pachinko";

		private static readonly Logger Log = LogManager.Default.GetLogger("PachinkoTriggerService");

		private readonly IFeatureProvider _featureProvider;
		private readonly IEventBusService _eventBusService;

		private IDisposable _pachinkoReceivedSubscriptionToken;
		private IDisposable _pachinkoReceivedRallySubscriptionToken;
		private IDisposable _pachinkoDeluxeRestoreSubscriptionToken;
		private IDisposable _arenaReadySubscriptionToken;
		private IDisposable _arenaClosedSubscriptionToken;
		private IDisposable _slotReadySubscriptionToken;
		private IDisposable _receivedFromWosSubscriptionToken;
		private IDisposable _receivedFromElevatorSubscriptionToken;
		private IDisposable _receivedFromOpenPachinkoSubscriptionToken;
		private IDisposable _slotClosedSubscriptionToken;
		private IDisposable _pachinkoFinishedSubscriptionToken;

		/// <summary>
		/// Both recovery subscriptions share this list so they are released together; it is null
		/// after Dispose.
		/// </summary>
		private List<IDisposable> _pachinkoRecoverySubscriptionsToken;

		/// <summary>
		/// Ready and closed events set and clear this together with ParentControllerTag;
		/// CheckRecovery reads this flag, while TriggerGame reads the tag.
		/// </summary>
		private bool _canShowPachinko;
		/// <summary>
		/// A board id waiting for a parent controller; null means nothing is pending, while an
		/// empty string still counts as pending and is replayed.
		/// </summary>
		private string _recoveryBoardId;

		public event Action<string> GameReceived = (a) => { };

		/// <summary>
		/// Non-empty only between a ready event and the matching closed event, and TriggerGame uses
		/// it to choose between raising GameReceived and deferring.
		/// </summary>
		public string ParentControllerTag { get; private set; } = string.Empty;

		public PachinkoTriggerService(
			IFeatureProvider featureProvider,
			IEventBusService eventBusService)
		{
			_featureProvider = featureProvider;
			_eventBusService = eventBusService;

			// These subscriptions last for the object's lifetime; ready events add the
			// bonus-collection ones later.
			SubscribeToPachinkoRecover();
			SubscribeToArenaReady();
			SubscribeToArenaClosed();
			SubscribeToSlotReady();
			SubscribeToSlotClosed();
			SubscribeToReceivedFromWos();
			SubscribeToReceivedFromElevator();
			SubscribeToOpenPachinko();
		}

		public void Dispose()
		{
			UnsubscribeToPachinkoRecover();
			UnsubscribeFromPachinkoReceived();
			UnsubscribeFromArenaReady();
			UnsubscribeFromArenaClosed();
			UnsubscribeFromSlotReady();
			UnsubscribeFromSlotClosed();
			UnsubscribeFromPachinkoFinished();
			UnsubscribeReceivedFromWos();
			UnsubscribeReceivedFromElevator();
			UnsubscribeToOpenPachinko();
		}

		/// <summary>
		/// A failed segment check drops the request entirely, while a missing parent only defers
		/// it, and a later deferred id overwrites an earlier one.
		/// </summary>
		private void TriggerGame(string boardId)
		{
			Log.Info($"Pachinko triggered. With boardId {boardId}");
			if (!_featureProvider.IsSegmentIdEnabled(GameFeature.PachinkoEnabled))
			{
				return;
			}
			Log.Info("Pachinko segment is open.");
			if (string.IsNullOrEmpty(ParentControllerTag))
			{
				_recoveryBoardId = boardId;
				return;
			}
			GameReceived.Invoke(boardId);
		}

		private void SubscribeToPachinkoRecover()
		{
			_pachinkoRecoverySubscriptionsToken = new List<IDisposable>();
			_pachinkoRecoverySubscriptionsToken.Add(_eventBusService.SubscribeSimple("PachinkoTopic", "DeluxePurchaseRecovered", HandlePurchaseRecovered));
			_pachinkoRecoverySubscriptionsToken.Add(_eventBusService.Subscribe<RecoverableTypesParams>("BRITEVEX.Recovery", "PublishRecoverableTypes", OnPachinkoRecover));
		}

		private void HandlePurchaseRecovered()
		{
			// Only republishes a request on the recovery topic; nothing from the incoming event is
			// used.
			_eventBusService.PublishSimple("BRITEVEX.Recovery", "RequestRecoveryFeaturesUpdate");
		}

		private void UnsubscribeToPachinkoRecover()
		{
			_pachinkoRecoverySubscriptionsToken.DisposeAll();
			_pachinkoRecoverySubscriptionsToken = null;
		}

		private void SubscribeToPachinkoReceived()
		{
			UnsubscribeFromPachinkoReceived();
			// Level-rush, rally and gift-bonus collections all end in OnBonusCollected, the gift
			// one by way of OnBonusCollectRestored.
			_pachinkoReceivedSubscriptionToken = _eventBusService.Subscribe<CollectUserBonusResponse>("LevelRushTopic", "LevelRushBonusCollectedEvent", OnBonusCollected);
			_pachinkoReceivedRallySubscriptionToken = _eventBusService.Subscribe<CollectUserBonusResponse>("LevelRushRallyTopic", "LevelRushRallyBonusCollectedEvent", OnBonusCollected);
			_pachinkoDeluxeRestoreSubscriptionToken = _eventBusService.Subscribe<CollectUserBonusResponse>("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollectedWithResult", OnBonusCollectRestored);
		}

		private void UnsubscribeFromPachinkoReceived()
		{
			_pachinkoReceivedSubscriptionToken.DisposeIfNotNull();
			_pachinkoReceivedSubscriptionToken = null;
			_pachinkoReceivedRallySubscriptionToken.DisposeIfNotNull();
			_pachinkoReceivedRallySubscriptionToken = null;
			_pachinkoDeluxeRestoreSubscriptionToken.DisposeIfNotNull();
			_pachinkoDeluxeRestoreSubscriptionToken = null;
		}

		private void SubscribeToArenaReady()
		{
			_arenaReadySubscriptionToken = _eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", OnArenaReady);
		}

		private void SubscribeToReceivedFromWos()
		{
			_receivedFromWosSubscriptionToken = _eventBusService.Subscribe<string>("BRITEVEX.WheelOfStarsV2", "BalinkoReceived", TriggerGame);
		}

		private void SubscribeToReceivedFromElevator()
		{
			_receivedFromElevatorSubscriptionToken = _eventBusService.Subscribe<string>("BRITEVEX.ElevatorMiniGame", "PachinkoReceived", TriggerGame);
		}

		private void SubscribeToOpenPachinko()
		{
			// Because this is an explicit cast, the injected event bus must also implement this
			// subscriber interface, or the constructor throws InvalidCastException.
			var subscriberEx = (EventBus.Serializable.IEventBusDeserializableSubscriber)_eventBusService;
			_receivedFromOpenPachinkoSubscriptionToken = subscriberEx.SubscribeDeserializableData<OpenPachinkoParameters>(
				"BRITEVEX.Pachinko",
				"OpenPachinko",
				OpenPachinkoByParameters);
		}

		private void OpenPachinkoByParameters(OpenPachinkoParameters parameters)
		{
			TriggerGame(parameters.BoardId);
		}

		private void UnsubscribeFromArenaReady()
		{
			_arenaReadySubscriptionToken.DisposeIfNotNull();
			_arenaReadySubscriptionToken = null;
		}

		private void SubscribeToArenaClosed()
		{
			_arenaClosedSubscriptionToken = _eventBusService.SubscribeSimple("BRITEVEX.Arena", "ArenaComplete", OnArenaClosed);
		}

		private void UnsubscribeFromArenaClosed()
		{
			_arenaClosedSubscriptionToken.DisposeIfNotNull();
			_arenaClosedSubscriptionToken = null;
		}

		private void SubscribeToSlotReady()
		{
			_slotReadySubscriptionToken = _eventBusService.Subscribe<int>("BRITEVEX.Machines:SlotActivities", "SlotReady", OnSlotReady);
		}

		private void UnsubscribeReceivedFromElevator()
		{
			_receivedFromElevatorSubscriptionToken.DisposeIfNotNull();
			_receivedFromElevatorSubscriptionToken = null;
		}

		private void UnsubscribeToOpenPachinko()
		{
			_receivedFromOpenPachinkoSubscriptionToken.DisposeIfNotNull();
			_receivedFromOpenPachinkoSubscriptionToken = null;
		}

		private void UnsubscribeReceivedFromWos()
		{
			_receivedFromWosSubscriptionToken.DisposeIfNotNull();
			_receivedFromWosSubscriptionToken = null;
		}

		private void UnsubscribeFromSlotReady()
		{
			_slotReadySubscriptionToken.DisposeIfNotNull();
			_slotReadySubscriptionToken = null;
		}

		private void SubscribeToSlotClosed()
		{
			_slotClosedSubscriptionToken = _eventBusService.SubscribeSimple(
				"BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotClosed);
		}

		private void UnsubscribeFromSlotClosed()
		{
			_slotClosedSubscriptionToken.DisposeIfNotNull();
			_slotClosedSubscriptionToken = null;
		}

		private void UnsubscribeFromPachinkoFinished()
		{
			_pachinkoFinishedSubscriptionToken.DisposeIfNotNull();
			_pachinkoFinishedSubscriptionToken = null;
		}

		private void OnBonusCollectRestored(CollectUserBonusResponse bonusCollected)
		{
			OnBonusCollected(bonusCollected);
		}

		private void OnBonusCollected(CollectUserBonusResponse bonusCollection)
		{
			// Only the first result whose skuId is 146 is used, and any other collection returns
			// without triggering.
			var pachinkoSku = bonusCollection.SkuUnitResults.FirstOrDefault(skuResult => (int)skuResult.SkuUnit.skuId == 146);
			if (pachinkoSku == null)
			{
				return;
			}
			var boardId = pachinkoSku.SkuUnit.skuData.boardId;
			TriggerGame(boardId);
		}

		private void OnPachinkoRecover(RecoverableTypesParams recoverParams)
		{
			// Any type name containing "Pachinko" matches, and only the first match is used.
			var pachinkoRecoverType = recoverParams.RecoverableTypes.FirstOrDefault(t => t.Contains(PachinkoRecoverType));
			if (_featureProvider.IsSegmentIdEnabled(GameFeature.PachinkoEnabled) && pachinkoRecoverType != null)
			{
				Log.Info("Pachinko recovery received");
				var substrings = pachinkoRecoverType.Split(':');
				// Only the piece after the last ':' is kept, so "Pachinko:abc" and
				// "x:Pachinko:abc" both yield "abc", and a name with no ':' yields an empty board
				// id.
				_recoveryBoardId = substrings.Length > 1 ? substrings[substrings.Length - 1] : string.Empty;
				// Replays at once if a parent is already ready; otherwise the id waits for the
				// next ready event.
				CheckRecovery();
			}
		}

		private void OnArenaReady()
		{
			_canShowPachinko = true;
			Log.Info("Arena Ready.");
			// The flag and tag are set before CheckRecovery runs, so a pending id is replayed now
			// and later triggers go straight to GameReceived.
			ParentControllerTag = "ArenaController";
			SubscribeToPachinkoReceived();
			CheckRecovery();
		}

		private void OnArenaClosed()
		{
			_canShowPachinko = false;
			Log.Info("Arena Closed.");
			ParentControllerTag = string.Empty;
			// _recoveryBoardId is left as it is, so an id deferred earlier stays pending for the
			// next ready event.
			UnsubscribeFromPachinkoReceived();
		}

		private void OnSlotReady(int slotId)
		{
			_canShowPachinko = true;
			Log.Info("Slot Ready.");
			ParentControllerTag = "SlotController";
			// Ready can arrive again without a close in between; the previous tokens are then
			// disposed before new ones are taken.
			SubscribeToPachinkoReceived();
			CheckRecovery();
		}

		private void OnSlotClosed()
		{
			_canShowPachinko = false;
			Log.Info("Slot Closed.");
			ParentControllerTag = string.Empty;
			UnsubscribeFromPachinkoReceived();
		}

		private void CheckRecovery()
		{
			// Clearing after invoking means each pending id is replayed only once.
			if (_canShowPachinko && _recoveryBoardId != null)
			{
				GameReceived.Invoke(_recoveryBoardId);
				_recoveryBoardId = null;
			}
		}
	}
}
