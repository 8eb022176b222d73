using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Arena;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Machine.SSFF;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Orchestrator.Registration;
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View.Communication;
using XLog;

namespace BRITEVEX.Machines.Registration
{
    /// <summary>
    /// The lobby's machines host: when "BRITEVEX.Shared:Games"/"SwitchGame" asks for a game and no machine runs, it
    /// builds 064's slot root controller for the game, in the game's own scope, and runs it; a running machine answers
    /// "SwitchGame" itself (its result asks for the next game, which the host loads then). A machine that completes
    /// (back to the lobby, or switched) is removed. The machine's top panel (its art and indicators are in no file) is
    /// answered here: on "StartStopSlot"/"InitTopPanel" the machine gets its top panel (MachinesTopPanelController), whose
    /// back action takes the player back to the lobby as the machines' own code does ("BRITEVEX.Machines:MachinesActivity"/
    /// "BackToLobby", on which the slot completes), and
    /// "EndInitTopPanel" is published once the panel is set up, and its
    /// level-up animation start with its end. A machine whose slot controller is built ("BRITEVEX.Machines:MachinesActivity"/
    /// "CompositeSlotControllerInitialized") gets its left side bar (LeftSideBarController). The host sets the screen's
    /// state as the screens would: a machine whose slot controller is built is MachineReady, then Machine while it is shown
    /// (after its side bar is given, before its slot's "Initialized", on which the features' machine controllers act); a machine
    /// that completes is MachineClosed, then the lobby (ArenaLobby, at the destination the machine went back to, and the app's state the slot set) unless the next game loads; a machine opened from the
    /// lobby stops the lobby's arena.
    /// </summary>
    public class MachinesHostController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachinesHostController));

        private const string ArenaControllerTag = "ArenaController";
        private readonly IEventBusService _eventBusService;
        private readonly IControllerFactory _controllerFactory;
        private readonly ObservableViewContext _screen;
        private readonly IGameIconViewModelBuilder _icons;
        private readonly IApplicationStateHolder _applicationState;
        private readonly ModulesOrchestrator _modulesOrchestrator;
        private readonly ArenaComponents _arenaComponents;
        private IDisposable _subscription;
        private IDisposable _topPanelSubscription;
        private IDisposable _levelUpSubscription;
        private IDisposable _leftSideBarSubscription;
        private SlotRootController _slot;

        public MachinesHostController(IEventBusService eventBusService, IControllerFactory controllerFactory, ObservableViewContext screen,
            IGameIconViewModelBuilder icons, IApplicationStateHolder applicationState, ModulesOrchestrator modulesOrchestrator,
            ArenaComponents arenaComponents)
        {
            _eventBusService = eventBusService;
            _controllerFactory = controllerFactory;
            _screen = screen;
            _icons = icons;
            _applicationState = applicationState;
            _modulesOrchestrator = modulesOrchestrator;
            _arenaComponents = arenaComponents;
        }

        /// <summary>The machine that runs now; null in the lobby.</summary>
        public SlotRootController Slot => _slot;

        protected override void OnInitialize()
        {
            // The host stands on the arena's root: what the features play in the lobby (125/Pachinko's board, the jackpot's
            // restore) is added under the arena's controller.
            _modulesOrchestrator.BindControllerToTag(this, ArenaControllerTag);
            _subscription = _eventBusService.Subscribe<SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", OnSwitchGame);
            _topPanelSubscription = _eventBusService.SubscribeSimple("StartStopSlot", "InitTopPanel", InitTopPanel);
            _levelUpSubscription = _eventBusService.SubscribeSimple("StartStopSlot", "TopPanelShowLevelUpAnimationStart",
                () => _eventBusService.PublishSimple("StartStopSlot", "TopPanelShowLevelUpAnimationEnd"));
            _leftSideBarSubscription = _eventBusService.Subscribe<BRITEVEX.Contracts.Slots.LeftPanelControllerParameters>(
                "BRITEVEX.Machines:MachinesActivity", "CompositeSlotControllerInitialized", p =>
                {
                    _slot?.AddController(_controllerFactory.CreateEx<BRITEVEX.LeftSideBar.LeftSideBarController>().Set(c => c.Parameters = p).Build());
                    _screen.ViewContextApplicationState = ApplicationState.MachineReady;
                    _screen.ViewContextApplicationState = ApplicationState.Machine;
                });
        }

        /// <summary>The running machine gets its top panel (once), then is told it is set up.</summary>
        private void InitTopPanel()
        {
            if (_slot != null && !_slot.Controllers.OfType<MachinesTopPanelController>().Any())
            {
                var panel = _controllerFactory.CreateEx<MachinesTopPanelController>().Build();
                panel.BackAction += () => _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");
                _slot.AddController(panel);
            }
            _eventBusService.PublishSimple("StartStopSlot", "EndInitTopPanel");
        }

        private void OnSwitchGame(SwitchGameEvent e)
        {
            if (_slot != null)
                return;
            ArenaLobby.Stop(_eventBusService, _arenaComponents);
            Launch(e);
        }

        private void Launch(SwitchGameEvent e)
        {
            Log.Info($"Loading machine {e.Game.GameId}");
            var slot = _controllerFactory.CreateEx<SlotRootController>()
                .WithContext(ViewContext)
                .Set(c =>
                {
                    c.GameInfo = e.Game;
                    c.ContestId = e.ContestId;
                    c.SetScope();
                })
                .Build();
            _slot = slot;
            AddController(slot);
            this.WaitForResult(slot.GameResult, result => OnGameResult(slot, result));
        }

        private Task OnGameResult(SlotRootController slot, ResultBase result)
        {
            if (ReferenceEquals(_slot, slot))
                _slot = null;
            RemoveController(slot);
            _screen.ViewContextApplicationState = ApplicationState.MachineClosed;
            if (result is SwitchToGameResult switchResult && _slot == null && !IsDisposed)
                Launch(switchResult.Event);
            else if (_slot == null && !IsDisposed)
            {
                // The slot set the app's state in its start; back in the lobby it is the lobby's again.
                _applicationState.ApplicationState = ApplicationState.Lobby;
                ArenaLobby.Show(_eventBusService, _screen, ViewContext, _icons, _arenaComponents,
                    (result as BackToArenaResult)?.Destination ?? BRITEVEX.Contracts.Arena.ArenaDestination.Lobby);
            }
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _subscription?.Dispose();
            _topPanelSubscription?.Dispose();
            _levelUpSubscription?.Dispose();
            _leftSideBarSubscription?.Dispose();
            _modulesOrchestrator.UnbindFromTag(ArenaControllerTag);
        }
    }
}
