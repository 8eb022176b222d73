/*
 * Extends the bottom panel so that its total-win display follows free spins and external bonus
 * prizes. When the free-spins start state is entered, the recovery total win is set to the
 * accumulated free-spin win. When a bonus game finishes with a prize, the prize is added to the
 * total win. The state-machine handler lives between OnStart and OnStop, while the bus
 * subscription lives from OnInitialize to OnDispose.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.StaticAssetsLoadingSettings;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
#endregion

namespace BRITEVEX.Machines.Games.Game447.Slot.BottomPanel
{
    public class RapidChiliBottomPanelAnimationComponent : FaceliftBottomPanelComponent
    {
        #region Private Fields

        /// <summary>
        /// Holds the bus subscriptions so that OnDispose releases them.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private readonly IEventBusSubscriber _eventBusSubscriber;

        #endregion

        #region .Ctor

        public RapidChiliBottomPanelAnimationComponent(
            Game game,
            BetManager betManager, 
            UIFactory uiFactory, 
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings, 
            IEventBusSubscriber eventBusSubscriber = null) 
            : base
            (
                game,
                betManager, 
                uiFactory, 
                loadingOverlayFactory,
                propertyProvider,
                machinesEventAggregator,
                eventBusPublisher,
                autospinFeature,
                compositeTotalBet,
                innerCircleAvailableSettings,
                eventBusSubscriber)
        {
            _subscriptions = new List<IDisposable>();
            // Optional dependency; without it, bonus prizes are not added to the total win
            // display.
            _eventBusSubscriber = eventBusSubscriber;
        }

        #endregion

        #region Overrides of SlotComponentBase

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The subscription is created only when a subscriber was injected.
            if (_eventBusSubscriber != null)
            {
                _subscriptions.Add(
                    _eventBusSubscriber.Subscribe<object>(
                        "BRITEVEX.BonusGame",
                        "BonusGameFinishedWithPrize",
                        BonusGameFinishedWithPrize));
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The handler is attached on start and detached in OnStop, so that free-spin entries
            // are handled only while the component runs.
            GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntered += OnBeginFreeSpins;
        }

        protected override void OnStop()
        {
            GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntered -= OnBeginFreeSpins;
            base.OnStop();
        }

        #endregion

        private void OnBeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
        {
            // Uses the accumulated free-spin win from the current response, so the displayed total
            // matches the state the free spins begin from.
            ShowTotalWinInfo.SetRecoveryTotalWin(current.AllWins.FreeSpinAccumulatedWinAmount, false);
        }

        private void BonusGameFinishedWithPrize(object data)
        {
            // Payloads that are not win DTOs are ignored.
            var bonusGameWinDataDto = data as BonusGameWinDataDto;
            if (bonusGameWinDataDto != null)
            {
                // Switches the panel to its total-win display before the prize amount is added.
                BottomPanel.TotalWinValue();
                ShowTotalWinInfo.AddTotalWin(bonusGameWinDataDto.WinAmount);
            }
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();

            base.OnDispose();
        }
    }
}
