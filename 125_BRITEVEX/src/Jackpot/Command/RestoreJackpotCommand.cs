/*
 * Replays interrupted jackpot sessions once restore data has loaded, draining the repository's
 * queue until one jackpot is relaunched. Expired entries, entries whose game has no enabled
 * jackpot, and entries whose game is unknown are dropped. Entries that cannot launch now, whose
 * recovery popup assets fail to load, or whose popup does not complete are set aside and requeued
 * after the loop. For the first entry that passes, minigame assets start loading and
 * RestoreJackpotGame is set to it. The machine activity is then told to launch that game, so
 * GetJackpotEligibilityCommand treats it as a restore. The loop also ends when the arena
 * controller's stop token is cancelled.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.Extensions;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Games.API.Overlays;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.Controller;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Jackpot.Feature;
using BRITEVEX.Jackpot.UI;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions;
using System;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Jackpot.Command
{
    public class RestoreJackpotCommand : EventBusCommand<RestoreJackpotParams>
    {
        private readonly IGamesProvider _gamesProvider;
        private readonly IOverlayFactory _overlayFactory;
        private readonly UIFactory _uiFactory;
        private readonly JackpotRepository _jackpotRepository;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly ModulesOrchestrator _orchestrator;
        private readonly LaunchGameProxy _launchGameProxy;

        /// <summary>
        /// Holds the arena controller, fetched on each run. Its stop token, view context and popup
        /// support drive the loop.
        /// </summary>
        private IControllerBase _controller;

        public RestoreJackpotCommand(
            IGamesProvider gamesProvider, 
            IOverlayFactory overlayFactory,
            UIFactory uiFactory,
            JackpotRepository jackpotRepository,
            IRemoteAssetsHandler remoteAssetsHandler,
            ModulesOrchestrator orchestrator,
            ResponseWithTopic resposeResponseWithTopic, 
            IEventBusService busService,
            LaunchGameProxy launchGameProxy) : base(resposeResponseWithTopic, busService)
        {
            _gamesProvider = gamesProvider;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _jackpotRepository = jackpotRepository;
            _remoteAssetsHandler = remoteAssetsHandler;
            _orchestrator = orchestrator;
            _launchGameProxy = launchGameProxy;
        }

        protected override async Task ProcessCommand(RestoreJackpotParams param)
        {
            _controller = _orchestrator.GetByTag("ArenaController");
            
            if (!_jackpotRepository.Feature.IsEnabled)
            {
                return;
            }
            
            // The wait comes first so that RestoreJackpotGame and RestoreQueue hold the loaded
            // restore state before they are read.
            await _jackpotRepository.WaitRestoreData();
            
            if (_jackpotRepository.RestoreJackpotGame != null)
            {
                // The pending restore game joins the queue to be checked with the rest. Clearing
                // it means no game counts as a restore until the loop picks one.
                _jackpotRepository.RestoreQueue.Enqueue(_jackpotRepository.RestoreJackpotGame);
                _jackpotRepository.RestoreJackpotGame = null;
            }

            // Skipped entries are collected here and requeued only after the loop. Putting them
            // straight back would let the while loop keep dequeuing the same entries.
            var skippedJackpots = new List<JackpotGetMinigameResponse>();
            
            while (_jackpotRepository.RestoreQueue.Count != 0)
            {
                if (_controller.StopToken.IsCancellationRequested)
                {
                    break;
                }

                var jackpot = _jackpotRepository.RestoreQueue.Dequeue();
                var jackpotGame = _jackpotRepository.Jackpots.GetJackpotGameInfo(jackpot.machine_id);

                // Entries failing here are not requeued, so they leave the restore queue for good.
                if (jackpot.expired || !jackpotGame.IsGameWithJackpot() || !jackpotGame.IsJackpotEnabledForGame(_jackpotRepository.Feature))
                {
                    continue;
                }

                var game = _gamesProvider.GamesRepository.GetById(jackpot.machine_id);
                if (game == null)
                {
                    continue;
                }

                // A game that cannot launch now is kept, so it can be retried on a later run.
                if (!_gamesProvider.GamesRepository.CanLaunch(game))
                {
                    skippedJackpots.Add(jackpot);
                    continue;
                }

                var assetsLoaded = await _remoteAssetsHandler
                    .RequestAndWait("jackpot_recovery_popups",
                            _controller.StopToken, 
                            _controller.ViewContext, _overlayFactory);
                if (!assetsLoaded)
                {
                    skippedJackpots.Add(jackpot);
                    continue;
                }

                // The intro, minigame and panel downloads are requested without awaiting, so they
                // load while the recovery popup is shown.
                StartMinigameAssetsLoading(jackpotGame);

                var popupResult = await _controller.CreateAndShowPopup(_overlayFactory, () => GetJackpotMaintanancePopup (game));
                if (!popupResult.IsCompleted)
                {
                    skippedJackpots.Add(jackpot);
                    continue;
                }
                
                // This is set before the launch so that the launched game's eligibility check
                // recognises it as the restored jackpot.
                _jackpotRepository.RestoreJackpotGame = jackpot;
                // The room must be an ArenaRoom. Any other type makes this cast throw
                // InvalidCastException.
                var room = (ArenaRoom)param.Room;
                var launchParams = new LaunchGameParams
                {
                    GameIconViewModel = new GameIconViewModel {GameModel = game},
                    Room = room,
                    LaunchSource = room.ToGameLaunchSource()
                };

                await _launchGameProxy.Execute("BRITEVEX.Machines:MachinesActivity", 
                    "LaunchGameWithNavigation",
                    launchParams);

                // Only one jackpot is relaunched per run. Entries still queued wait for the next
                // run.
                break;
            }
            
            // Skipped entries go behind any entries left in the queue, in the order they were
            // skipped.
            foreach (var skippedJackpot in skippedJackpots)
            {
                _jackpotRepository.RestoreQueue.Enqueue(skippedJackpot);
            }
        }
        
        private JackpotMaintanancePopup GetJackpotMaintanancePopup (GameModel game)
        {
            var popup = _uiFactory.CreateAndInitialize<JackpotMaintanancePopup>();
            // The game's name, upper-cased, fills the first placeholder of the rescue line text.
            return popup.WithText(popup.BtnTxtPlay, popup.TitleTxtRescue, string.Format(popup.Line1TxtRescue, game.Name.ToUpperInvariant())).WithInfo(popup.Line2TxtRescueInfo);
        }
                
        private void StartMinigameAssetsLoading(JackpotGame jackpotGame)
        {
            _remoteAssetsHandler.RequestResources("jackpot_intro");
            _remoteAssetsHandler.RequestResources("jackpot_mini_game");
            
            // The super jackpot panel is requested only for SuperJackpot kinds. Other kinds load
            // just the intro and minigame resources.
            if (jackpotGame.Jackpot.JackpotKind == JackpotKind.SuperJackpot)
            {
                _remoteAssetsHandler.RequestResources("super_jackpot_panel"); 
            }
        }
    }
}
