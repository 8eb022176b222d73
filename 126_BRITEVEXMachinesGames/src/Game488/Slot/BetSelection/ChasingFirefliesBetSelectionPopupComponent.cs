/*
 * Controls when the bet selection popup opens. It swaps the base InitToIdle handler for its own,
 * which marks the next popup as the on-init one. Any popup opened another way gets a close button
 * that carries the last selected index. The on-init popup is cancelled when the initial bet range
 * index is 3 or more, or when a bonus game finishes with a prize. _lastSelectedIndex follows both
 * bet range events.
 */
using System;
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using EventBus.Extensions;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Contracts.Balance;
using Monosyne.Ext;
using ContentSystem.Scenes;
using BRITEVEX.Machines.Slots.Games.Common.BetSelection;

namespace BRITEVEX.Machines.Games.Game488.Slot.BetSelection
{
    internal class ChasingFirefliesBetSelectionPopupComponent : DefaultBetSelectionPopupComponent
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly List<IDisposable> _subscription;
        private bool _showPopupOnInit = false;
        /// <summary>
        /// Stays -1 until a bet range event arrives, and is the value passed to WithCloseButton.
        /// </summary>
        private int _lastSelectedIndex = -1;

        public ChasingFirefliesBetSelectionPopupComponent(
            IOverlayFactory loadingOverlayFactory,
            BetCalculator betCalculator,
            BetManager betManager,
            IBalanceProvider balanceProvider,
            IBetRange betRange,
            IEventBusService eventBusService)
            : base(loadingOverlayFactory, betCalculator, betManager, balanceProvider, betRange, eventBusService)
        {
            _eventBusSubscriber = eventBusService;
            _subscription = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            // Subscribed before the base initializes.
            _subscription.Add(_eventBusSubscriber.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", BonusGameFinishedWithPrize));
            base.OnInitialize();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e.IsSimpleEvent(BetRangeSelectedIndex.InitBetRangeSelectedIndex))
            {
                var betRangeSelectedIndex = ((IntEventData)((SimpleEventWithId)e).Data).Value;
                _lastSelectedIndex = betRangeSelectedIndex;
                // For example, an initial index of 3 removes the handler so no popup opens on
                // init, while an index of 2 keeps it.
                if (betRangeSelectedIndex >= 3)
                {
                    StateMachine.InitToIdle.Finished -= OwnInitToIdleOnFinished;
                }
                // The init event returns false without reaching the base; the changed event below
                // still falls through to it.
                return false;
            }

            if (e.IsSimpleEvent(BetRangeSelectedIndex.BetRangeSelectedIndexChanged))
            {
                var simpleEventWithId = (SimpleEventWithId)e;
                _lastSelectedIndex = ((IntEventData)simpleEventWithId.Data).Value;
            }

            return base.HandleEvent(e);
        }

        private void BonusGameFinishedWithPrize(object obj)
        {
            StateMachine.InitToIdle.Finished -= OwnInitToIdleOnFinished;
            // A prize cancels the on-init popup once, and the subscription is disposed so later
            // prizes are not handled.
            _subscription.DisposeAll();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Replaces the base handler so init goes through OwnInitToIdleOnFinished and sets
            // _showPopupOnInit.
            StateMachine.InitToIdle.Finished -= InitToIdleOnFinished;
            StateMachine.InitToIdle.Finished += OwnInitToIdleOnFinished;
        }

        protected override void OnStop()
        {
            StateMachine.InitToIdle.Finished -= OwnInitToIdleOnFinished;
            base.OnStop();
        }

        private void OwnInitToIdleOnFinished()
        {
            _showPopupOnInit = true;
            ProcessShowPopup();
        }

        protected override DefaultBetSelectionPopup CreateAndInitializePopup()
        {
            // Once any popup is created, the bonus prize subscription is dropped and can no longer
            // cancel the on-init popup.
            _subscription.DisposeAll();
            var betRangeData = GetBetRangeData();
            var popup = (ChasingFirefliesBetSelectionPopup)MachinesUIFactory
                .CreateAndInitialize<ChasingFirefliesBetSelectionPopup>("slot/popups/chooseBet/scene.object", SceneVersion.Two)
                .StartAnimation(betRangeData);

            // Only a popup that is not opened from init gets the close button and the last index.
            if (!_showPopupOnInit)
            {
                popup.WithCloseButton(_lastSelectedIndex);
            }

            // Reset each time, so only the first popup after init is opened without a close
            // button.
            _showPopupOnInit = false;

            return popup;
        }

        protected override void OnDispose()
        {
            _subscription.DisposeAll();
            base.OnDispose();
        }
    }
}
