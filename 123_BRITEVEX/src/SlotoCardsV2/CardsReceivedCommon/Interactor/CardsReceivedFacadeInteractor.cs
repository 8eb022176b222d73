/*
 * Coordinates the background work of the cards-received feature and tells callers whether a popup
 * must wait for the slot reels. Initialize subscribes to spin and slot-activity events, starts
 * observing triggers and forwards fired ones through CardsReceivedTriggerFired. It can then
 * process offline messages, and after that it starts every message-observe strategy.
 * GetDelayedTask hands out a task that the next reels-stopped update resolves with true, or that
 * Deinitialize resolves with false. Deinitialize, also run by Dispose, undoes all of this setup.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGame.Api.Progress;
using BRITEVEX.EventBusExtensions.Common;
using BRITEVEX.EventBusExtensions.Common.Model;
using BRITEVEX.EventBusExtensions.Slots;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using XLog;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
    internal class CardsReceivedFacadeInteractor : ICardsReceivedFacadeInteractor, IDisposable
    {
        private readonly IEnumerable<ICardsReceivedMessageObserveStrategy> _cardsReceivedMessageObserveStrategies;
        private readonly ICardsReceivedOfflineMessageHandler _offlineMessageHandler;
        private readonly ICardsReceivedTriggersObserver _cardsReceivedTriggersObserver;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IFeatureProvider _featureProvider;
        /// <summary>
        /// Holds the event-bus subscriptions made in Initialize so Deinitialize can dispose and
        /// clear them.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        /// <summary>
        /// Set by either spin event and cleared only when a slot-activity update reports the reels
        /// stopped.
        /// </summary>
        private bool _wasSpinStarted = false;
        private SlotActivityContext _slotActivityContext;
        /// <summary>
        /// Only the latest source from GetDelayedTask is tracked; a later call replaces it, and
        /// this class then no longer completes the earlier one.
        /// </summary>
        private TaskCompletionSource<bool> _isSlotReadyTaskCompletionSource;

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event Action<string> CardsReceivedTriggerFired = _ => {};

        public CardsReceivedFacadeInteractor(IEnumerable<ICardsReceivedMessageObserveStrategy> cardsReceivedMessageObserveStrategies, 
            ICardsReceivedOfflineMessageHandler offlineMessageHandler, 
            ICardsReceivedTriggersObserver cardsReceivedTriggersObserver,
            IEventBusSubscriber eventBusSubscriber,
            IFeatureProvider featureProvider)
        {
            _cardsReceivedMessageObserveStrategies = cardsReceivedMessageObserveStrategies;
            _offlineMessageHandler = offlineMessageHandler;
            _cardsReceivedTriggersObserver = cardsReceivedTriggersObserver;
            _featureProvider = featureProvider;
            _eventBusSubscriber = eventBusSubscriber;
        }

        public async Task<Unit> Initialize(CancellationToken stopToken)
        {
            IDisposable spinCallback = _eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", OnSpinStarted);
            _disposables.Add(spinCallback);
            
            IDisposable freeSpinCallback = _eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "FreeSpinStarted", OnSpinStarted);
            _disposables.Add(freeSpinCallback);

            IDisposable slotActivityCallback = _eventBusSubscriber.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", OnSlotActivityChanged);
            _disposables.Add(slotActivityCallback);
            
            _cardsReceivedTriggersObserver.StartObserveTriggers();
            _cardsReceivedTriggersObserver.TriggerFired += OnTriggerFired;
            
            // Offline messages are handled before the strategies start. A cancel during that await
            // returns without starting them, while the subscriptions and trigger observation stay
            // active until Deinitialize.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.HandleSetAlbumCompleteOffile))
            {
                await _offlineMessageHandler.HanleOfflineMessages();
                
                if (stopToken.IsCancellationRequested)
                    return Unit.Nothing;
            }
            
            foreach (ICardsReceivedMessageObserveStrategy notificationStrategy in _cardsReceivedMessageObserveStrategies)
            {
                notificationStrategy.StartHandleReceivedCards();
            }

            return Unit.Nothing;
        }

        public void Deinitialize()
        {
            _cardsReceivedTriggersObserver.StopObserveTriggers();
            _cardsReceivedTriggersObserver.TriggerFired -= OnTriggerFired;
            
            foreach (ICardsReceivedMessageObserveStrategy receivedMessageNotificationStrategy in _cardsReceivedMessageObserveStrategies)
            {
                receivedMessageNotificationStrategy.StopHandleReceivedCards();
            }
            
            foreach (var disposable in _disposables) 
                disposable.Dispose();
            
            _disposables.Clear();
            
            // Releases a waiting caller with false so it is not left pending after teardown;
            // clearing the field prevents a second SetResult, which would throw.
            if (_isSlotReadyTaskCompletionSource != null)
            {
                _isSlotReadyTaskCompletionSource.SetResult(false);
                _isSlotReadyTaskCompletionSource = null;
            }
        }
        
        public bool ShouldBeShownDelayed()
        {
            // Delay when a spin has begun since the last reels-stopped update or the latest
            // activity shows the reels still moving; with no spin and no activity update yet, this
            // returns false.
            return _wasSpinStarted || (_slotActivityContext != null && !_slotActivityContext.IsReelsStopped);
        }

        public Task<bool> GetDelayedTask()
        {
            _isSlotReadyTaskCompletionSource = new TaskCompletionSource<bool>();
            return _isSlotReadyTaskCompletionSource.Task;
        }
        
        public void Dispose()
        {
            Deinitialize();
        }
        
        private void OnTriggerFired(string triggerType)
        {
            CardsReceivedTriggerFired(triggerType);
        }

        private void OnSpinStarted()
        {
            _wasSpinStarted = true;
        }
        
        private void OnSlotActivityChanged(SlotActivityContext slotActivityContext)
        {
            _slotActivityContext = slotActivityContext;
            
            // Only a reels-stopped update resets the spin flag and releases a waiter with true;
            // updates with the reels moving just store the context.
            if (slotActivityContext.IsReelsStopped)
            {
                _wasSpinStarted = false;

                if (_isSlotReadyTaskCompletionSource !=  null)
                {
                    _isSlotReadyTaskCompletionSource.SetResult(true);
                    _isSlotReadyTaskCompletionSource = null;
                }
            }
        }
    }
}
