/*
 * Drives the free-spin mode bet panel. Buttons matching "fs_mode_{0}" choose a bet range index,
 * and the animStates node shows that index as state "caseN". The panel is disabled when a spin
 * request begins, when autospins start and when free spins start. It is re-enabled on spin stop,
 * on autospin stop and on the EnableChoseBetPanel signal, unless the next spin is a free spin or
 * autospins are running. _interactable follows these changes and gates clicks. The selected index
 * arrives either from bet range events or from clicks, and UpdatePanel ignores an index that is
 * already selected.
 */
using System;
using System.Collections.Generic;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using EventBus.Extensions;
using Messaging.Events;
using Monosyne.Actions.Interval;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Utils;
using Core.Controllers.Infra.Events;
using Monosyne.Ext;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Machines.Networking.Model;
using Linq.Extras;

namespace BRITEVEX.Machines.Games.Game488.Slot.BetSelection
{
    internal class ChasingFirefliesBetSelectionPanelComponent : SlotComponentBase
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly IBetRange _betRange;
        private readonly IBalanceProvider _balanceProvider;
        private readonly BetCalculator _betCalculator;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        /// <summary>
        /// Bus subscriptions made in OnInitialize, disposed in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        private ControlNode _animStates;
        private ControlNode _freeSpinModePanel;
        private WidgetNode[] _buttons;
        private ChangeStateAction _enableFreeSpinModePanelAction;
        private ChangeStateAction _disableFreeSpinModePanelAction;

        /// <summary>
        /// Starts at -1 so the first UpdatePanel call with any real index (0 or more) is not
        /// skipped.
        /// </summary>
        private int _betRangeSelectedIndex = -1;
        private bool _interactable = true;

        public ChasingFirefliesBetSelectionPanelComponent(IBetRange betRange,
            IBalanceProvider balanceProvider,
            BetCalculator betCalculator,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusSubscriber eventBusSubscriber)
        {
            _betRange = betRange;
            _balanceProvider = balanceProvider;
            _betCalculator = betCalculator;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusSubscriber = eventBusSubscriber;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _animStates = GameEnvironment.RootScene.BfSearch<ControlNode>("animStates");
            _freeSpinModePanel = GameEnvironment.RootScene.BfSearch<ControlNode>("fs_mode_panel");

            // The order of this array is the bet range index. Button i selects BetRangeInfos[i]
            // and state "case{i+1}".
            _buttons = GameEnvironment.RootScene.GetAllChildByPattern<WidgetNode>("fs_mode_{0}").ToArrayOrSelf();
            _buttons.SubscribeAllButtonsOnClick(OnClick);

            // "default" is the enabled look of the panel and "dis" the disabled one. Both actions
            // are reused on every toggle.
            _enableFreeSpinModePanelAction = new ChangeStateAction("default", () => _freeSpinModePanel.StateMachine);
            _disableFreeSpinModePanelAction = new ChangeStateAction("dis", () => _freeSpinModePanel.StateMachine);

            // The signal is published by the free spins animation component at the end of its
            // spin-finished and no-win-lines paths.
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("ChasingFireflies", "EnableChoseBetPanel", TryEnablePanel));
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Every handler added here is removed in OnStop, so a stopped component no longer
            // reacts to spins or autospins.
            StateMachine.BeginMakeRequest.Entering += DisablePanel;
            StateMachine.Stop.Exited += OnStopSpin;

            GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StartAutospins += DisablePanel;
            GameEnvironment.SlotState.StopAutospins += OnStopSpin;           
        }

        protected override void OnStop()
        {
            StateMachine.BeginMakeRequest.Entering -= DisablePanel;
            StateMachine.Stop.Exited -= OnStopSpin;

            GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StartAutospins -= DisablePanel;
            GameEnvironment.SlotState.StopAutospins -= OnStopSpin;

            base.OnStop();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e.IsSimpleEvent(SlotEventDispatcher.BetRangeSelectedIndex.InitBetRangeSelectedIndex)
                || e.IsSimpleEvent(SlotEventDispatcher.BetRangeSelectedIndex.BetRangeSelectedIndexChanged))
            {
                // Casts assume the event carries IntEventData. The method returns false without
                // calling the base, so the base handler never sees these two events.
                var betRangeSelectedIndex = ((IntEventData)((SimpleEventWithId)e).Data).Value;
                UpdatePanel(betRangeSelectedIndex);
                return false;
            }

            return base.HandleEvent(e);
        }

        private void TryEnablePanel()
        {
            // Both checks are needed; for example, stopping autospins before a pending free spin
            // leaves the panel disabled.
            if (!CurrentResponse.Spin.NextSpinWillBeFreeSpin
                && !GameEnvironment.SlotState.IsAutospins)
            {
                _interactable = true;
                _animationPlayer.PlayInTemporaryChannel(_enableFreeSpinModePanelAction);
            }
        }

        private void DisablePanel()
        {
            _interactable = false;
            _animationPlayer.PlayInTemporaryChannel(_disableFreeSpinModePanelAction);
        }

        private void OnStopSpin()
        {
            // After the last free-spin round the panel stays disabled here and is left to the
            // EnableChoseBetPanel signal.
            if (!CurrentResponse.Spin.WasFreeSpinsLastRound)
            {
                TryEnablePanel();
            }
        }

        private void OnStartFreeSpins(SpinResponseEx response)
        {
            DisablePanel();
        }

        private void OnClick(WidgetNode button, AbstractTouchEvent e)
        {
            // Only real touch events count, and only while the panel is interactable; clicking the
            // already selected button does nothing.
            if (e is TouchEvent && _interactable)
            {
                var selectedButtonIndex = _buttons.IndexOf(button);

                if (_betRangeSelectedIndex != selectedButtonIndex)
                {
                    // The bet is changed before the panel is updated. If an index-changed event
                    // for the same index arrives later, UpdatePanel returns early.
                    _betCalculator.ChangeTotalBetLowerOrEqualThen(GetTotalBet(selectedButtonIndex));
                    UpdatePanel(selectedButtonIndex);
                }
            }
        }

        private double GetTotalBet(int selectedButtonIndex)
        {
            // Only the first button has this fallback. For example, with a display balance of 500
            // and a MinBetRange of 1000, the calculator is asked with 500 instead of using
            // BetRangeInfos[0].
            if (selectedButtonIndex == 0 && _balanceProvider.Balance.DisplayBalance < _betRange.MinBetRange)
            {
                return _betCalculator.GetLowerOrEqualTotalBetThen(_balanceProvider.Balance.DisplayBalance);
            }

            // The index must be within BetRangeInfos, which ties the button count to the range
            // count.
            return _betRange.BetRangeInfos[selectedButtonIndex];
        }

        private void UpdatePanel(int index)
        {
            if (_betRangeSelectedIndex == index)
            {
                return;
            }

            _betRangeSelectedIndex = index;

            var panelAnimationBuilder = ParallelActionBuilder.CreateActionBuilder();

            // Index 2 becomes state "case3"; the state names are one-based.
            var stateName = $"case{index + 1}";

            panelAnimationBuilder.Add(
                new ChangeStateAction(
                    stateName,
                    () => _animStates.StateMachine
                )
            );

            _animationPlayer.PlayInTemporaryChannel(panelAnimationBuilder.Build());
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();

            base.OnDispose();
        }
    }
}
