/*
 * Plays out a jackpot after its minigame request has been sent, choosing the path by the game's
 * jackpot kind. For CashLink it shows the win popup through the event bus and then restarts
 * machine activity. Otherwise it snapshots the slot view and, under an overlay, stops and unloads
 * the machine. It then builds a JackpotMinigameController that receives the pending minigame
 * response task, and waits for that controller's result. The result handler reverses those steps:
 * it reloads and restarts the machine, settles the balance and offers sharing. Only then does it
 * complete the task ProcessJackpot is awaiting. The fields hold per-run state that ProcessCommand
 * sets and the later methods read.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using SF.Common;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using SF.Common.View.Snapshot;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Games.API.Command.History.LaunchGame;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Games.API.Model.Enums;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Jackpot.API.Proxy;
using BRITEVEX.RegistrationReminders.API.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.Jackpot.Command
{
    public class RunJackpotMinigameCommand : EventBusCommand<RunJackpotCommandParams>
    {
        private readonly IEventBusService _busService;
        private readonly IGamesProvider _gamesProvider;
        private readonly ControllerFactory _controllerContext;
        private readonly ModulesOrchestrator _orchestrator;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ICanvasFactoryProvider _canvasFactoryProvider;
        private readonly ISnapshotInteractor _snapshotInteractor;
        private readonly ShowCashLinkWinPopupProxy _showCashLinkWinPopupProxy;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IBalanceProvider _balanceProvider;
        
        private IControllerBase _rootController;
        private ContainerNode _rootView;
        private GameModel _gameInfo;
        /// <summary>
        /// The minigame creation response may still be running. It is passed on to the minigame
        /// controller or the CashLink popup rather than awaited here.
        /// </summary>
        private Task<JackpotCreateMinigameResponse> _createMiniGameResponse;
        /// <summary>
        /// Turns the callback from WaitForResult into something ProcessJackpot can await.
        /// OnJackpotMiniGameResult completes it as its last step.
        /// </summary>
        private TaskCompletionSource<object> _jackpotMiniGameSource;
        
        public RunJackpotMinigameCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IGamesProvider gamesProvider,
            IBalanceProvider balanceProvider,
            ControllerFactory controllerContext,
            ModulesOrchestrator orchestrator,
            IOverlayFactory overlayFactory,
            ICanvasFactoryProvider canvasFactoryProvider,
            ISnapshotInteractor snapshotInteractor,
            ShowCashLinkWinPopupProxy showCashLinkWinPopupProxy,
            GenericCommandProxy commandProxy)
            : base(responseWithTopic, busService)
        {
            _overlayFactory = overlayFactory;
            _canvasFactoryProvider = canvasFactoryProvider;
            _snapshotInteractor = snapshotInteractor;
            _busService = busService;
            _gamesProvider = gamesProvider;
            _controllerContext = controllerContext;
            _orchestrator = orchestrator;
            _showCashLinkWinPopupProxy = showCashLinkWinPopupProxy;
            _commandProxy = commandProxy;
            _balanceProvider = balanceProvider;
        }

        protected override async Task ProcessCommand(RunJackpotCommandParams param)
        {
            _createMiniGameResponse = param.Response;
            var rootCanvasFactory = _canvasFactoryProvider.ResolveFactory("SlotCompositeController");
            // Container 0 of the slot composite canvas is the view that gets snapshotted.
            _rootView = rootCanvasFactory.ResolveContainer(0);
            _gameInfo = _gamesProvider.GamesRepository.GetById(param.GameId);
            _rootController = _orchestrator.GetByTag("SlotCompositeController"); 
                // Without a slot composite controller the command returns without showing anything
                // or touching the machine.
                if (_rootController == null)
                    return;

            // The game's jackpot kind comes from the games repository and picks the CashLink path
            // or the minigame path.
            if (_gameInfo.JackpotKind == JackpotKind.CashLink)
            {
                await ProcessCashLink();
            }
            else
            {
                await ProcessJackpot();
            }
        }

        private async Task ProcessCashLink()
        {
            await ShowCashLinkWin();
            // Restart is published only after the CashLink popup command has finished.
            _busService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Restart");
        }

        private async Task ProcessJackpot()
        {
            // The snapshot is taken before the machine is stopped and unloaded. It is removed only
            // after the machine is loaded and started again.
            await _snapshotInteractor.TakeSnapshot(_rootView, _rootController.StopToken, true);

            JackpotMinigameController jackpotController;
            // Disposing the overlay at the end of this block hides it only after the controller is
            // built and added.
            using (_overlayFactory.Show(_rootController.ViewContext))
            {
                _busService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Stop");
                _busService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Unload");
                
                jackpotController = await _controllerContext
                    .CreateEx<JackpotMinigameController>()
                    .WithContext(_rootController.ViewContext)
                    .Set(c =>
                    {
                        c.GameId = _gameInfo.GameId;
                        c.MinigameResponseTask = _createMiniGameResponse;
                    })
                    .BuildAsync();
                
                _rootController.AddController(jackpotController);
            }

            _jackpotMiniGameSource = new TaskCompletionSource<object>();
            // When the minigame controller's result arrives, WaitForResult hands it to
            // OnJackpotMiniGameResult.
            _rootController.WaitForResult(jackpotController.Result, OnJackpotMiniGameResult);

            // This await keeps ProcessCommand from returning until the result handler has run to
            // its end.
            await _jackpotMiniGameSource.Task;
        }

        private async Task OnJackpotMiniGameResult(JackpotMinigameResult result)
        {
            // The minigame controller is removed before the machine is reloaded under a fresh
            // overlay.
            _rootController.RemoveController(result.Controller);

            var hide = _overlayFactory.Show(_rootController.ViewContext);
            using (hide)
            {
                await TaskUtils.Run(() =>
                {
                    _busService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Load");
                });
            }
            _snapshotInteractor.RemoveSnapshot();
            _busService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Start");
            
            // When the coins count as insignificant at tolerance 0.01, the balance is refreshed.
            // Otherwise the won coins are passed to DecreaseDelta.
            if(result.Coins.IsInsignificant(0.01))
                _balanceProvider.Balance.UpdateBalance();
            else
                _balanceProvider.Balance.DecreaseDelta(result.Coins);

            // Sharing is offered only when the minigame result carries sharing data, and it runs
            // before the command finishes.
            if (result.Sharing != null)
            {
                await _commandProxy
                    .Execute("BRITEVEX.Sharing", "Share",
                        new ShareParams(result.Sharing, _rootController.ViewContext, _rootController.StopToken, RegistrationReminderTriggers.WinOpportunity));
            }

            // Completing the task last means ProcessCommand returns only after the reload, balance
            // update and sharing are done.
            _jackpotMiniGameSource.SetResult(null);
        }

        private Task ShowCashLinkWin()
        {
            // The popup gets the same creation response task that this command received.
            var data = new ShowCashLinkWinPopupCommandParameters(_createMiniGameResponse);
            return _showCashLinkWinPopupProxy.Execute(
                "BRITEVEX.Jackpots",
                "ShowCashLinkWinPopup", data);
        }
    }
}
