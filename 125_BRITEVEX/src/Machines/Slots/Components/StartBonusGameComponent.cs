/*
 * Starts a bonus game when the slot state machine enters its bonus state, and handles bonus
 * recovery after a reload. For bonuses configured by JSON, StartBonus publishes a
 * "BonusGameStarted" event on the event bus. For all other bonuses it dispatches a bubbling
 * BonusGameStartEvent that carries a preloader context, and HandleEvent turns that event into the
 * aggregator's BonusStart signal. On recovery, the result of the recovery popup decides between
 * restoring the bonus, ignoring it on the server, or leaving the state machine as it is. The
 * shared IsRestore flag is set by the popup or by the MakeRequestToBonus transition, read into the
 * context, and cleared after each start.
 */
using System;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Exec;
using EventBus;
using EventBus.Extensions;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Base;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Utils;
using SP.Machines.Core.Characteristics;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Shared;
using BRITEVEX.Games.API.Model;
using BRITEVEX.GameNRE.Model;
using Melretix.Client.Common.Info.ExtendedStateMachine;
using Melretix.Missions.Extensions;
using Core;
using Core.Characteristics;
using Core.Controllers.Infra.Events;
using Core.Events;
using Core.Models.Response.Accessory;
using Core.Utils;

namespace BRITEVEX.Machines.Slots.Components
{
    public class StartBonusGameComponent : SlotComponentBase, IStartBonusGameHandler, IIgnoreBonusGame
    {
        /// <summary>
        /// The art engine parameter is optional and defaults to null; every other dependency is
        /// stored as passed.
        /// </summary>
        public StartBonusGameComponent(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory,
            IGameApi gameApi,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies,
            MachinesEventAggregator eventAggregator,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            MachinePopupSharingSettings machinePopupSharingSettings,
            IEventBusService eventBus,
            ArtEngineComponent artEngine = null)
        {
            _uiFactory = uiFactory;
            _loadingOverlayFactory = loadingOverlayFactory;
            _gameApi = gameApi;
            _executionStrategies = executionStrategies;
            _machinesExecutionStrategies = machinesExecutionStrategies;
            _eventAggregator = eventAggregator;
            _eventBus = eventBus;
            _artEngine = artEngine;
            // The promotions repository is kept only through its IPromotionEnabledProvider role
            // and is handed on to the preloader context.
            PromotionEnabledProvider = promotionsRepositoryComponent;
            MachinePopupSharingSettings = machinePopupSharingSettings;
        }
        
        protected override void OnStart()
        {
            base.OnStart();
            // This handler is removed again in OnStop, so a stopped component no longer changes
            // IsRestore.
            StateMachine.MakeRequestToBonus.Triggered += OnMakeRequestToBonusTriggered;
            // Each start begins in non-restore mode until recovery or the MakeRequestToBonus
            // transition sets the flag.
            IsRestore = false;
        }

        protected override void OnStop()
        {
            StateMachine.MakeRequestToBonus.Triggered -= OnMakeRequestToBonusTriggered;
            base.OnStop();
        }

        /// <summary>
        /// Returns true even when the controller is no longer alive and nothing was started.
        /// </summary>
        public bool HandleBonusEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            if (IsControllerAlive)
                StartBonus();
            return true;
        }

        protected virtual void StartBonus()
        {
            // JSON-configured bonuses only get an empty FeatureDtoEvent on the "ConfigEvents"
            // channel, with no preloader context and no IsRestore value.
            if (GameModel.IsJsonConfBonus(ResourceId))
                _eventBus.Publish<FeatureDtoEvent>("ConfigEvents", "BonusGameStarted", new FeatureDtoEvent());
            else {
                // The context bundles the promotion provider, the popup sharing settings, the room
                // chosen in the current response, and whether this start is a restore.
                BonusPreloaderContext preloaderContext = new BonusPreloaderContext(PromotionEnabledProvider,
                    MachinePopupSharingSettings, CurrentResponse.BonusChoosenRoom, IsRestore);
                DispatchBubblingEvent(new BonusGameStartEvent(preloaderContext, true));
            }
            // Cleared on both paths, so a later ordinary bonus entry is not reported as a restore.
            IsRestore = false;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is BonusGameStartEvent bonusStartEvent) {
                // Forwards the restore flag from the dispatched context to BonusStart listeners,
                // then lets the base class go on handling the event.
                _eventAggregator.BonusStart.Raise(bonusStartEvent.PreloaderContext.IsRestore);
            }
            return base.HandleEvent(e);
        }
        
        public bool HandleBonusRecoveryEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // Works on the BonusRecovery state's own CurrentResponse rather than on the current
            // argument.
            OnBonusRecovery(_loadingOverlayFactory, _uiFactory, StateMachine.BonusRecovery.CurrentResponse);

            return true;
        }

        protected virtual async void OnBonusRecovery(IOverlayFactory loadingOverlayFactory, UIFactory uiFactory, SpinResponseEx response)
        {
            // A null popup result is treated the same as the player choosing IgnoreBonus.
            var result = await LoadingAppCommonClean.WaitRecoveryPopup();
            if(result != null)
            {
                // The restore decision is deferred until the popup reports how it was closed.
                result.CloseResult.Handle((popupResult) => 
                { 
                    ProcessBonusRestoreStatus(popupResult, response); 
                }
                );
            }
            else
            {
                ProcessBonusRestoreStatus(UI.Popups.BonusRestore.BonusRestorePopupResult.IgnoreBonus, response);
            }
        }


        /// <summary>
        /// StartBonus and IgnoreBonus both end in StateMachine.Resume. InterruptedExternally and
        /// any other value return before Resume, so the state machine is not resumed from here.
        /// </summary>
        protected virtual void ProcessBonusRestoreStatus(UI.Popups.BonusRestore.BonusRestorePopupResult popupResult, SpinResponseEx response)
        {
            switch (popupResult)
            {
                case UI.Popups.BonusRestore.BonusRestorePopupResult.StartBonus:
                    // The next StartBonus call will build its preloader context with IsRestore set
                    // to true.
                    IsRestore = true;
                    break;
                case UI.Popups.BonusRestore.BonusRestorePopupResult.IgnoreBonus:
                    IgnoreBonus();
                    // Clearing IsBonus on the recovered response stops it from being treated as a
                    // bonus response after the ignore.
                    response.IsBonus = false;
                    break;
                case UI.Popups.BonusRestore.BonusRestorePopupResult.InterruptedExternally:
                    return;
                default:
                    return;
            }

            StateMachine.Resume();
        }

        private void OnMakeRequestToBonusTriggered(Monosyne.Events.Event e)
        {
            // Entering the bonus through this transition marks the upcoming StartBonus as a
            // restore.
            IsRestore = true;
        }
        
        public Task IgnoreBonus()
        {
            // Calls the game API to ignore the bonus for GameId. The IgnoreException strategy for
            // Exception is given CancelledResult as its fallback, so a failed request yields
            // CancelledResult instead of an exception.
            return Exec.AsyncBlock<MachinesRequestResult<NreBonusGameResponse>>(() => _gameApi.IgnoreBonus(GameId).AsMachinesRequestResult())
                .With(func => _executionStrategies.IgnoreException<Exception, MachinesRequestResult<NreBonusGameResponse>>(
                    func, 
                    MachinesRequestResult<NreBonusGameResponse>.CancelledResult))
                .Build();
        }
        
        private readonly SF.Common.View.UIFactory _uiFactory;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly IGameApi _gameApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly MachinesExecutionStrategies _machinesExecutionStrategies;
        private readonly MachinesEventAggregator _eventAggregator;
        protected readonly IPromotionEnabledProvider PromotionEnabledProvider;
        protected readonly MachinePopupSharingSettings MachinePopupSharingSettings;
        private readonly IEventBusService _eventBus;
        private readonly ArtEngineComponent _artEngine;

        /// <summary>
        /// Set by the StartBonus popup choice or by the MakeRequestToBonus transition; reset in
        /// OnStart and after every StartBonus.
        /// </summary>
        protected bool IsRestore;
    }
}
