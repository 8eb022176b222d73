using System;
using EventBus;
using Monosyne.Ext;
using Monosyne.Threading;
using Melretix.Time.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.Modules.MessageQueueProcessor;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonus.Presenters.Base.Controller;
using BRITEVEX.Controllers.Machine;
using BRITEVEX.Dashes.Arena.Controller;
using BRITEVEX.Dashes.Assets;
using BRITEVEX.Dashes.Bank.Controller;
using BRITEVEX.Dashes.Collect.Presenter;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.Dashes.Common.Dialog;
using BRITEVEX.Dashes.Common.Dialog.BlockMachines;
using BRITEVEX.Dashes.Common.Settings;
using BRITEVEX.Dashes.Contributor.Presenter;
using BRITEVEX.Dashes.Contributor.View;
using BRITEVEX.Dashes.Controller;
using BRITEVEX.Dashes.Identifier;
using BRITEVEX.Dashes.Lobby;
using BRITEVEX.Dashes.Lobby.Assets;
using BRITEVEX.Dashes.Lobby.Popups;
using BRITEVEX.Dashes.Lobby.Popups.BlockMachines;
using BRITEVEX.Dashes.Lobby.Popups.Collect;
using BRITEVEX.Dashes.Lobby.View;
using BRITEVEX.Dashes.Machine;
using BRITEVEX.Dashes.Machine.Options.Presenter;
using BRITEVEX.Dashes.Machine.Popups;
using BRITEVEX.Dashes.Machine.Popups.BlockMachines;
using BRITEVEX.Dashes.Machine.State;
using BRITEVEX.Dashes.Machine.State.Gw;
using BRITEVEX.Dashes.Machine.Statistics.PopUp;
using BRITEVEX.Dashes.Machines.Assistance;
using BRITEVEX.Dashes.MachineStatistics.Storage;
using BRITEVEX.Dashes.Mechanics;
using BRITEVEX.Dashes.Mechanics.BlockMachines;
using BRITEVEX.Dashes.Mechanics.Counters;
using BRITEVEX.Dashes.Mechanics.RewardDeck;
using BRITEVEX.Dashes.Mechanics.Statistics;
using BRITEVEX.Dashes.Mechanics.Statistics.Storage;
using BRITEVEX.Dashes.Mechanics.Storages;
using BRITEVEX.Dashes.Model;
using BRITEVEX.Dashes.Presenters.CollectAll;
using BRITEVEX.Dashes.Presenters.Infrastructure;
using BRITEVEX.Dashes.RegularChallenges.Controller;
using BRITEVEX.Dashes.Results.Controller;
using BRITEVEX.Dashes.SuperChallenges.Controller;
using BRITEVEX.Dashes.SuperChallenges.Contribution;
using BRITEVEX.Dashes.SuperChallenges.Contribution.Presenter;
using BRITEVEX.Dashes.SuperChallenges.Contribution.View;
using BRITEVEX.Dashes.SuperChallenges.History.Presenter;
using BRITEVEX.Dashes.SuperChallenges.History.View;
using BRITEVEX.Dashes.SuperChallenges.Leaderboard;
using BRITEVEX.Dashes.SuperChallenges.Trail;
using BRITEVEX.Dashes.SuperChallenges.Trail.Presenters;
using BRITEVEX.Dashes.SuperChallenges.Trail.Views;
using BRITEVEX.Experiments;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Boosts;
using BRITEVEX.Machines.Controller.Preview;
using BRITEVEX.Machines.Shared.BoostsForBiggerWins;
using BRITEVEX.Machines.Utils.Assets;
using BRITEVEX.Machines.Utils.MessageQueueProcessor;
using BRITEVEX.Machines.Utils.WinUpDetectionProcessor;
using BRITEVEX.MinigameEngine.Api;
using BRITEVEX.Mix.Utils;
using BRITEVEX.Model.Machine;
using BRITEVEX.Payments.Api.WheelOfFortune;
using BRITEVEX.Payments.Calendar.DependencyInjection;
using BRITEVEX.Payments.Calendar.View.Day.Themed.Views;
using BRITEVEX.Payments.LAP.Api;
using BRITEVEX.Payments.Modules.Common.Contribution;
using BRITEVEX.Payments.Modules.Contribution;
using BRITEVEX.Payments.Modules.InfoPopup;
using BRITEVEX.Payments.Modules.LeaderboardPopup;
using BRITEVEX.Payments.Modules.StatusBar.Controller.BuyButtonToggleController.Model.Enum;
using BRITEVEX.Payments.Modules.StatusBar.Presenter;
using BRITEVEX.Payments.Modules.StatusBar.Presenter.BuyButtonToggle;
using BRITEVEX.Payments.Modules.StatusBar.Presenter.SwitchMachine;
using BRITEVEX.Payments.Modules.StatusBar.View;
using BRITEVEX.Payments.StatusBar.Presenter.CollectableItems;
using BRITEVEX.Payments.StatusBar.Presenter.CollectableItems.StatsController;
using BRITEVEX.Payments.StatusBar.View.CollectableItems;
using BRITEVEX.Payments.TrophyStore.Api;
using BRITEVEX.Payments.TrophyStore.Api.Model;
using BRITEVEX.Persistence.PersistenceInfo;
using BRITEVEX.Payments.Modules.InfoPopup.Common.Diamonds;
using BRITEVEX.Payments.Modules.MaintenanceGuard;
using BRITEVEX.Payments.Modules.Promotional.Calendar;
using BRITEVEX.Payments.Modules.Promotional.OfferSilo;
using BRITEVEX.Payments.Modules.PurchaseForFriend.Controller;
using BRITEVEX.Payments.Views.View.StatusBar.V4.SideButtons.View.Trophies.Xmas;
using BRITEVEX.PersonalJackpots.Api;
using BRITEVEX.Platform.Common;
using BRITEVEX.Platform.Common.Dialogs;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.API.Settings;
using BRITEVEX.PlayerProfile.Stash.Modules.PurchaseForFriend;
using BRITEVEX.PlayerProfile.Ui.Popups.Stash.Modules.PurchaseForFriend;
using BRITEVEX.PlayerProfile.UiCommon.Stash.Popup.Sale.View;
using BRITEVEX.PlayerProfile.Xp.Api.Objectives;
using BRITEVEX.PlayerProfile.Xp.Tooltips.Controller;
using BRITEVEX.PlayerProfile.Xp.View.V2;
using BRITEVEX.Tutorial.Events;
using BRITEVEX.UiController.Update;
using BRITEVEX.XDataPack.Subscriptions;

namespace BRITEVEX.Dashes.Controller
{
    /// <summary>
    /// Swaps the lobby and machine controller sets whenever the view context changes, and drops the
    /// machine set when a BackToLobby event arrives.
    /// </summary>
    public class DashesRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IThreadEnvironment _threadEnvironment;
        
        /// <summary>
        /// At most one of these two fields is non-null after a context change; both are null
        /// outside the lobby and machine states.
        /// </summary>
        private IControllerBase _lobbyMainController;
        private IControllerBase _machineMainController;
        private IDisposable _subscription;

        public DashesRootController(IControllerFactory controllerFactory, 
            IObservableViewContext observableViewContext,
            IEventBusSubscriber eventBusSubscriber,
            IThreadEnvironment threadEnvironment)
        {
            _controllerFactory = controllerFactory;
            _observableViewContext = observableViewContext;
            _eventBusSubscriber = eventBusSubscriber;
            _threadEnvironment = threadEnvironment;
        }

        protected override void OnInitialize() {}

        protected override void OnStart()
        {
            // The handler is attached before any controller is added, so a context change that
            // comes during start is still handled.
            _observableViewContext.ViewContextChanged += OnViewContextChanged;
            AddController<DashesExternalCommunicationController>();
            // The event payload is never read; the subscription is disposed in OnStop.
            _subscription = _eventBusSubscriber.Subscribe<int>("General", "BackToLobby", OnBackToLobby);
        }

        /// <summary>
        /// The event bus may call back off the main thread, so removal is marshalled onto the
        /// thread environment.
        /// </summary>
        private void OnBackToLobby(int d)
        {
            _threadEnvironment.MarshalAsync(DestroyMachineFlowsController);
        }

        /// <summary>
        /// Both sets are removed first, so a stale set never outlives a context change, even a
        /// change to the same state.
        /// </summary>
        private void OnViewContextChanged()
        {
            DestroyMachineFlowsController();
            DestroyLobbyFlowsController();
            
            // After the removals both fields are null, so the "??" always creates a new
            // controller. The two states other than lobby and machine leave neither set running.
            if (_observableViewContext.ViewContextApplicationState == ApplicationState.Lobby)
                _lobbyMainController = _lobbyMainController ?? AddController<DashesLobbyMainController>();
            else if (_observableViewContext.ViewContextApplicationState == ApplicationState.Machine)
                _machineMainController = _machineMainController ?? AddController<DashesMachineMainController>();
        }

        /// <summary>
        /// Each controller is bound to the current view context before it is added as a child, so
        /// it starts with that context.
        /// </summary>
        private T AddController<T>() where T : ControllerBase
        {
            T d = _controllerFactory.CreateEx<T>(null).Build();
            d.SetViewContext(_observableViewContext.ViewContext);

            AddController(d);
            return d;
        }
        
        /// <summary>
        /// The field is cleared after removal so the next context change builds a new set instead
        /// of reusing a removed one.
        /// </summary>
        private void DestroyLobbyFlowsController()
        {
            if (_lobbyMainController != null)
            {
                RemoveController(_lobbyMainController);
                _lobbyMainController = null;
            }
        }

        private void DestroyMachineFlowsController()
        {
            if (_machineMainController != null)
            {
                RemoveController(_machineMainController);
                _machineMainController = null;
            }
        }

        /// <summary>
        /// Children added through AddController are not removed here; only the handler and the
        /// subscription are released.
        /// </summary>
        protected override void OnStop()
        {
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
            _subscription.DisposeIfNotNull();
        }

        protected override void OnDispose() {}
    }
}
