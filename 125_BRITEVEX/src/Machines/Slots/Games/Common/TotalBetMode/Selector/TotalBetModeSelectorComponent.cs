/*
 * Drives the total bet mode selector: it hooks game state-machine phases, autospin stops and event
 * bus messages, and builds an indicator button. Spins, free spins and recovery disable the
 * indicator, while entering idle or a regular spin, or stopping autospins, enables it again if
 * autospins are not running. Clicking the indicator, or the first idle after a regular non-bonus
 * start, opens the selector popup with the bottom panel locked. A pick publishes the new mode and
 * asks for a bet reload; the reload reply closes the popup, updates the indicator and rescales the
 * total bet. Disposal undoes what Subscribe set up.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Controllers;
using ContentSystem.Scenes;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Nito.AsyncEx;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common;
using SF.Common.Extensions;
// using BRITEVEX.Machines.Messaging; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common.TotalBetMode.Selector {
    public class TotalBetModeSelectorComponent : SlotComponentBase {
        private const string SelectorPopupPath = "slot/popups/totalBetMode/selector/selector.object";

        private readonly MachinesUIFactory _machineUiFactory;
        private readonly BetManager _betManager;
        private readonly IEventBusService _eventBusService;
        private readonly ITotalBetMode _totalBetModeComponent;
        private readonly List<IDisposable> _subscription;

        private TotalBetModeSelectorPopup _totalBetModeSelectorPopup;
        private TotalBetModeIndicator _indicator;
        private double _baseBetBeforeOpenPopup;
        private bool _isSubscribed;
        private bool _isIntroPopupActivated;
        private bool _isModeSelected;

        public TotalBetModeSelectorComponent(MachinesUIFactory machineUiFactory, BetManager betManager, IEventBusService eventBusService, ITotalBetMode totalBetModeComponent) {
            _machineUiFactory = machineUiFactory;
            _betManager = betManager;
            _eventBusService = eventBusService;
            _totalBetModeComponent = totalBetModeComponent;
            _subscription = new List<IDisposable>();
        }

        protected override void OnInitialize() {
            base.OnInitialize();

            // Setup is skipped only when there are no multipliers and the mode id is -1 together;
            // either one alone still subscribes. When skipped, _isSubscribed stays false, so
            // Unsubscribe does nothing.
            if (_totalBetModeComponent.TotalBetMultipliers.IsNullOrEmpty() && _totalBetModeComponent.TotalBetModeId == -1) {
                return;
            }

            Subscribe();
        }

        private void Subscribe() {
            // On a fresh regular, non-bonus start the intro popup waits for the first idle; the
            // bottom panel is locked here and unlocked in ShowIntroPopupsAnimations.
            if (StartGameResponse.Spin.NextSpinWillBeRegular && !StartGameResponse.IsBonus) {
                StateMachine.Idle.Entered += ShowIntroPopupsAnimations;
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", "TotalBetModeSelectorComponent");
            }

            GameEnvironment.GameStateMachine.BeginMakeRequest.ParamedEntering += OnSpinStarted;
            GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntering += OnSpinStarted;
            GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedEntering += OnSpinStarted;
            // A regular spin entry uses the idle handler, so the indicator is enabled there as
            // well as in idle.
            GameEnvironment.GameStateMachine.RegularSpin.ParamedEntering += OnIdleEntering;
            GameEnvironment.GameStateMachine.Idle.ParamedEntering += OnIdleEntering;

            GameEnvironment.SlotState.StopAutospins += EnableIndicator;
            _subscription.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:ResponseTracker", "TotalBetsUpdated", TotalBetsUpdated));
            // A failed update takes the same path as a success, so an open popup is closed and the
            // bet rescaled with whatever mode id the mode component then holds.
            _subscription.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:ResponseTracker", "TotalBetsUpdateFailed", TotalBetsUpdated));
            _subscription.Add(_eventBusService.Subscribe<double>("BRITEVEX.Machines:MachinesActivity", "TotalBetChanged", OnTotalBetChanged));
            _indicator = new TotalBetModeIndicator(GameEnvironment.RootScene.FindById<ButtonNode>("total_bet_mode_indicator"));
            _indicator.SetRange(_totalBetModeComponent.TotalBetModeId);
            _indicator.UpdateTotalBet(_betManager.TotalBet);
            _indicator.OnClicked += ShowSelectorPopup;
            // The indicator starts disabled until the first idle or regular spin entry enables it.
            _indicator.Disable();
            _isSubscribed = true;
        }

        private void OnIdleEntering(SpinResponseEx current, SpinResponseEx previous) => EnableIndicator();

        /// <summary>
        /// StopAutospins calls this again once autospins end, so a skip here is made up later.
        /// </summary>
        private void EnableIndicator() {
            if (GameEnvironment.SlotState.IsAutospins == false) {
                _indicator.Enable();
            }
        }

        private void OnSpinStarted(SpinResponseEx current, SpinResponseEx previous) => _indicator.Disable();

        private void OnTotalBetChanged(double totalBet) => _indicator.UpdateTotalBet(totalBet);

        private void ShowIntroPopupsAnimations() {
            // Removing the handler first makes the intro popup fire on the first idle entry only.
            StateMachine.Idle.Entered -= ShowIntroPopupsAnimations;
            _isIntroPopupActivated = true;
            ShowSelectorPopup();
            // ShowSelectorPopup publishes its own lock before its first await, so this unlock,
            // which pairs with the lock from Subscribe, runs after that lock.
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", "TotalBetModeSelectorComponent");
        }

        private async void ShowSelectorPopup() {
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", "TotalBetModeSelectorComponent");
            var popup = await _machineUiFactory.CreateAndInitializeAsync<TotalBetModeSelectorPopup>(SelectorPopupPath, SceneVersion.V3);
            _totalBetModeSelectorPopup = popup;
            // A component disposed during the await keeps the popup reference but never shows it.
            if (!this.IsAlive()) {
                return;
            }
            // The base bet is the current total over the current multiplier (total 30, multiplier
            // 3 gives 10); TotalBetsUpdated later multiplies this saved value by the new mode's
            // multiplier.
            _baseBetBeforeOpenPopup = _totalBetModeComponent.GetBaseTotalBet;
            _totalBetModeSelectorPopup.SetData(_totalBetModeComponent.TotalBetMultipliers, _baseBetBeforeOpenPopup);
            // Reset on each opening so the check after ShowPopup sees only picks made in this
            // popup.
            _isModeSelected = false;
            _totalBetModeSelectorPopup.OnClicked += OnClickEx;
            await this.ShowPopup(_totalBetModeSelectorPopup, GlobalViewContext.CreateChild());
            // A popup closed without a pick is forgotten; after a pick TotalBetsUpdated still
            // applies the new mode.
            if (_totalBetModeSelectorPopup == popup && !_isModeSelected) {
                popup.OnClicked -= OnClickEx;
                _totalBetModeSelectorPopup = null;
            }
            // Pairs with the lock published at the start of this method.
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", "TotalBetModeSelectorComponent");
        }

        /// <summary>
        /// betRange is the picked mode id; the mode component's UpdateTotalBetMode handler applies
        /// it, and the reload reply arrives as TotalBetsUpdated or TotalBetsUpdateFailed.
        /// </summary>
        private void OnClickEx(int betRange) {
            _isModeSelected = true;
            _eventBusService.Publish("TotalBet", "UpdateTotalBetMode", betRange);
            _eventBusService.PublishSimple("BRITEVEX.Machines:ResponseTracker", "ReloadBetsRequest");
        }

        private void TotalBetsUpdated() {
            // A reply acts only while a popup reference is held, that is from popup creation until
            // the popup closes without a pick or this handler clears it.
            if (_totalBetModeSelectorPopup != null) {
                _totalBetModeSelectorPopup.OnClicked -= OnClickEx;
                _totalBetModeSelectorPopup.ClosePopup(StopToken);

                _eventBusService.PublishSimple("TotalBet", "TotalBetModeUpdateFinished");

                _indicator.SetRange(_totalBetModeComponent.TotalBetModeId);

                // Example: a saved base of 10 and a new multiplier of 5 set the total bet to 50.
                _betManager.SetTotalBet(_baseBetBeforeOpenPopup * _totalBetModeComponent.TotalBetMultiplier);

                _totalBetModeSelectorPopup = null;
            }
        }

        protected override void OnDispose() {
            Unsubscribe();
            // Bus subscriptions are disposed even when Subscribe never ran, since the list is then
            // empty.
            _subscription.DisposeAll();
            _subscription.Clear();
            base.OnDispose();
        }

        private void Unsubscribe() {
            if (_isSubscribed) {
                // The intro handler is removed only if it was added and has not yet removed itself
                // on the first idle.
                if (StartGameResponse.Spin.NextSpinWillBeRegular && !StartGameResponse.IsBonus && _isIntroPopupActivated == false) {
                    StateMachine.Idle.Entered -= ShowIntroPopupsAnimations;
                }
                _indicator.OnClicked -= ShowSelectorPopup;
                GameEnvironment.GameStateMachine.BeginMakeRequest.ParamedEntering -= OnSpinStarted;
                GameEnvironment.GameStateMachine.BeginFreeSpins.ParamedEntering -= OnSpinStarted;
                GameEnvironment.GameStateMachine.FreeSpinRecovery.ParamedEntering -= OnSpinStarted;
                GameEnvironment.GameStateMachine.RegularSpin.ParamedEntering -= OnIdleEntering;
                GameEnvironment.GameStateMachine.Idle.ParamedEntering -= OnIdleEntering;
                GameEnvironment.SlotState.StopAutospins -= EnableIndicator;
            }

        }
    }
}
