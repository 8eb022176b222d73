/*
 * Listens on the event bus for "StartMiniGame" messages from "BRITEVEX.MiniGameService" and runs
 * the single wild mini-game command with the received game id, using this controller as host. The
 * subscription lasts from OnInitialize to OnDispose, and start and stop do nothing.
 */
using System;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.SlotoCards.WildCard.Command;

namespace BRITEVEX.SlotoCards.Controller
{
    public class SlotoCardsWildMiniGameController : UIControllerBase
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private IDisposable _eventBusStartMiniGameSubscription;

        public SlotoCardsWildMiniGameController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            ICommandFactory commandFactory, IEventBusSubscriber eventBusSubscriber)
            : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _eventBusSubscriber = eventBusSubscriber;
        }

        protected override void OnInitialize()
        {
            _eventBusStartMiniGameSubscription = _eventBusSubscriber.Subscribe<string>(
                "BRITEVEX.MiniGameService",
                "StartMiniGame", StartMiniGame);
        }

        /// <summary>
        /// Each message starts its own run. An id received while another run is in progress is
        /// neither queued nor blocked here.
        /// </summary>
        private async void StartMiniGame(string gameId)
        {
            await _commandFactory.Get<RunSlotoCardsSingleWildMiniGameCommand>()
                .Execute(this, gameId);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Disposing the subscription stops any further mini games from being started by this
            // controller.
            _eventBusStartMiniGameSubscription.Dispose();
        }
    }
}
