/*
 * Connects the slot to the contributive bonus feature "TrillionaireFactory" over the event bus.
 * Early initialization asks the bonus to initialize the feature and stores the resulting
 * InitializeType, and most behaviour checks that this is Initialized. OnInitialize subscribes to
 * the jackpot and bonus topics. OnStart hooks the state machine's init transitions so a Fail
 * status shows an error popup once init finishes. Jackpot selection maps an index to an indicator
 * name. Slot events publish indicator init and state locking, state updates use a held WaitAction
 * handshake, and positive rewards are credited to the balance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using EventBus;
using EventBus.Extensions;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Machines.EventBus;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.EarlyInitialization;
using BRITEVEX.Machines.Slots.Components.PayTable.PayTableAssistant;
using BRITEVEX.Machines.Slots.Components.Tooltips.JackpotWinChanceTooltip;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.SlotEngine.EngineInstances;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.TextResources;


namespace BRITEVEX.Machines.Slots.Components.TrillionaireFactory
{
    public class TrillionaireFactoryComponent : SlotComponentBase, IEarlyInitialization, IPayTableAssistant
    {
        private InitializeType _initializeType;
        /// <summary>
        /// Public field sent in the init request, so it must be set before the early initialization
        /// runs.
        /// </summary>
        public int ModuleResourceId;
        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;
        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;
        private readonly BetManager _betManager;
        private readonly List<IDisposable> _subscriptions;
        private readonly IBalanceProvider _balanceProvider;
        /// <summary>
        /// Held from UpdateWheelInfo until the bonus reports "ShowingStatesUpdated".
        /// </summary>
        private WaitAction _updateWaitAction;
        private const string FeatureName = "TrillionaireFactory";
        private readonly string _trillionairePayTable = "slot/popups/paytable/scene_trillionaire.object";
        
        /// <summary>
        /// Only indices 0, 1 and 2 have names; other indices from jackpot events publish nothing.
        /// </summary>
        private static readonly Dictionary<int, string> IndicatorMap = new Dictionary<int, string>
        {
            {0, "mega"},
            {1, "super"},
            {2, "grand"}
        };
        public InitializeType ModuleInitializationStatus => _initializeType;

        public TrillionaireFactoryComponent(
            IEventBusService eventBusService, 
            AnimationPlayerComponent animationPlayerComponent,
            IOverlayFactory overlayFactory,
            UIFactory uiFactory,
            BetManager betManager,
            IBalanceProvider balanceProvider)
        {
            _eventBusService = eventBusService;
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _betManager = betManager;
            _balanceProvider = balanceProvider;
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// The third argument formats to "Initialized.TrillionaireFactory". Until the awaited
        /// request returns, _initializeType keeps its default value, so the Initialized checks
        /// elsewhere fail.
        /// </summary>
        async Task IEarlyInitialization.Initialize(int machineId, CancellationToken token)
        {
            _initializeType = await _eventBusService.RequestWithResult<ContributiveBonusInputModel, InitializeType>(
                "BRITEVEX.ContributiveBonus", "InitContributiveBonusFeature", string.Format("Initialized.{0}", FeatureName),
                new ContributiveBonusInputModel(FeatureName, machineId, ModuleResourceId),
                default(InitializeType), token);
        }

        /// <summary>
        /// These subscriptions are disposed in OnDispose, not in OnStop, so they stay active across
        /// stop and start cycles.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<EligibilityResult>("BRITEVEX.Jackpots", "JackpotSelected", InitIndicator));
            _subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.Jackpots", "CashLinkBetChanged", ChangeIndicator));
            _subscriptions.Add(_eventBusService.Subscribe<WaitActionAndData>("BRITEVEX.ContributiveBonus", "TryUpdateState", UpdateWheelInfo));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.ContributiveBonus", "ShowingStatesUpdated", ShowingStatesUpdated));
            _subscriptions.Add(_eventBusService.Subscribe<double>("BRITEVEX.ContributiveBonus", "Rewarded", OnBonusReward));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.ContributiveBonus", "ServiceUnavailable", ShowErrorPopup));
            
            base.OnInitialize();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The same handler is attached to each init transition, so whichever one finishes can
            // show the failure popup.
            StateMachine.InitToIdle.Finished += InitFinished;
            StateMachine.InitToFreeSpinRecovery.Finished += InitFinished;
            
            // Respin recovery exists only on the extended respin state machine, so it is hooked
            // only when the cast succeeds; OnStop repeats the same check to detach it.
            if (StateMachine is ExtendedRespinGameStateMachine<SpinResponseEx> respinGameStateMachine)
            {
                respinGameStateMachine.InitToRespinsRecovery.Finished += InitFinished;
            }
        }

        protected override void OnStop()
        {
            StateMachine.InitToIdle.Finished -= InitFinished;
            StateMachine.InitToFreeSpinRecovery.Finished -= InitFinished;
            
            if (StateMachine is ExtendedRespinGameStateMachine<SpinResponseEx> respinGameStateMachine)
            {
                respinGameStateMachine.InitToRespinsRecovery.Finished -= InitFinished;
            }
            
            base.OnStop();
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        private void InitIndicator(EligibilityResult result)
        {
            ChangeIndicator(result.Index);
        }
        
        private void ChangeIndicator(int indicatorId)
        {
            // Both conditions must hold: for example, index 1 publishes "super" only after the
            // feature initialized, and index 3 never publishes.
            if (IndicatorMap.ContainsKey(indicatorId) && ModuleInitializationStatus == InitializeType.Initialized)
            {
                _eventBusService.Publish("BRITEVEX.ContributiveBonus", "ChangeIndicator", IndicatorMap[indicatorId]);
            }
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Indicator notifications are sent only for an initialized feature, but every event is
            // still forwarded to the base handler.
            if (ModuleInitializationStatus == InitializeType.Initialized)
            {
                TrySendNotifyForIndicator(e);
            }
            
            return base.HandleEvent(e);
        }

        private void TrySendNotifyForIndicator(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                // The same WaitAction is queued on the animation player's "InitChannel" and sent
                // inside the indicator configuration.
                var waitAction = new WaitAction();
                _animationPlayer.AddInChannel("InitChannel", waitAction);
                
                var configDto = new ContributiveBonusInitIndicatorConfiguration(waitAction, _betManager.TotalBet, "SlotController", 0, "CashLinkHolder");
                _eventBusService.Publish("BRITEVEX.ContributiveBonus", "InitIndicator", configDto);
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "RespinBegin"))
            {
                // RespinBegin publishes "LockUpdateState" and RespinEnd publishes
                // "UnlockUpdateState", so state updates are locked between the two events.
                _eventBusService.PublishSimple("BRITEVEX.ContributiveBonus", "LockUpdateState");
            }

            if (SimpleEventWithId.IsSimpleEvent(e, "RespinEnd"))
            {
                _eventBusService.PublishSimple("BRITEVEX.ContributiveBonus", "UnlockUpdateState");
            }
        }

        private void UpdateWheelInfo(WaitActionAndData waitData)
        {
            if (ModuleInitializationStatus == InitializeType.Initialized)
            {
                // Setting Skip to false holds the action until "ShowingStatesUpdated" arrives;
                // when the feature is not initialized the action is left untouched.
                waitData.WaitAction.Skip = false;
                _updateWaitAction = waitData.WaitAction;
                _eventBusService.PublishSimple("BRITEVEX.ContributiveBonus", "UpdateState");
            }
        }

        private void ShowingStatesUpdated()
        {
            // The field is not cleared here, so later notifications set Skip on the same action
            // again.
            if (_updateWaitAction != null)
            {
                _updateWaitAction.Skip = true;
            }
        }

        private void InitFinished()
        {
            // Only a Fail status shows the popup; any other status shows nothing.
            if (_initializeType == InitializeType.Fail)
            {
                ShowErrorPopup();
            }
        }

        private void OnBonusReward(double reward)
        {
            // Zero or negative rewards are ignored. For a reward of 50 with a real balance of
            // 1000, the balance is set to 1050 silently, and the delta is then decreased by 50.
            if (reward > 0)
            {
                var balance = _balanceProvider.Balance;
                balance.SetRealBalanceSilent(balance.RealBalance + reward, reward);
                balance.DecreaseDelta(reward);
            }
        }

        /// <summary>
        /// This is async void and is also the handler for "ServiceUnavailable". After the popup
        /// task completes, it dispatches OpenArenaEvent as a bubbling event.
        /// </summary>
        private async void ShowErrorPopup()
        {
            await this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(_overlayFactory, () =>
                    _uiFactory
                        .CreateAndInitialize<SmallGenericPopup>()
                        .WithOneButton(AppResources.Popups_btnName_Ok)
                        .WithOneLineTitle(AppResources.Popups_title_OopsWithDots, AppResources.SomethingWentWrong),
                ViewContext.CreateChild());
            DispatchBubblingEvent(OpenArenaEvent.Default);
        }

        /// <summary>
        /// The paytable is offered only for an initialized feature; the path itself is fixed.
        /// </summary>
        public bool IsFeaturePayTableAvailable() => _initializeType == InitializeType.Initialized;
        public string GetPayTablePath() => _trillionairePayTable;
    }
}
