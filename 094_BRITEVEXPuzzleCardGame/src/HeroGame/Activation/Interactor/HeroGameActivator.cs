/*
 * Activates a hero on the server and then waits for a matching game to arrive over the messaging
 * service, returning its id and type. Activate hands back the running task while one is
 * unfinished, so repeated calls share one activation. ActivateInternal stores the hero id and game
 * type in fields, hooks the stop token and starts the message wait before calling the service. It
 * then chains state publishing, analytics, a bounded wait for the game and a reset of the hero id,
 * while the message handler completes a TaskCompletionSource that subscription creates and
 * unsubscription clears.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using JetBrains.Annotations;
using SF.Common;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Model;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service.Dto;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Activation.Interactor
{
    internal class HeroGameActivator : IHeroGameActivator
    {
        /// <summary>
        /// Milliseconds to wait for the game message after the server call; 30000 ms is 30 seconds.
        /// </summary>
        private const int ActivationTimeout = 30000;
        /// <summary>
        /// Marks that no activation is waiting; HandleGame resets _heroId to it once a game has
        /// been received.
        /// </summary>
        private const int EmptyHeroId = -1;

        private readonly IHeroGameService _heroGameService;
        private readonly IHeroGameMessagingService _heroGameMessagingService;
        private readonly IHeroGameTypeMap _heroGameTypeMap;
        private readonly IHeroGameAnalytics _heroGameAnalytics;
        private readonly IEventBusService _eventBusService;
        private readonly IHeroGameModelBuilder _heroGameModelBuilder;

        /// <summary>
        /// Hero of the current activation; OnGameReceived reads it to decide which game type it
        /// accepts.
        /// </summary>
        private int _heroId = EmptyHeroId;
        private string _heroGameType = string.Empty;
        /// <summary>
        /// Task of the latest activation, kept so Activate can hand it back while it is still
        /// running.
        /// </summary>
        private Task<HeroExternalGameInfo> _gameActivationTask;
        /// <summary>
        /// Created anew on each subscription and set to null on unsubscription; OnGameReceived
        /// completes it.
        /// </summary>
        private TaskCompletionSource<HeroExternalGameInfo> _gameReceivedTaskCompletionSource;
        /// <summary>
        /// Registration of StopActivation on the current stop token, replaced on each activation.
        /// </summary>
        private CancellationTokenRegistration _stopActivationTokenRegistration;

        public HeroGameActivator(IHeroGameService heroGameService,
                                 IHeroGameMessagingService heroGameMessagingService,
                                 IHeroGameTypeMap heroGameTypeMap,
                                 IHeroGameAnalytics heroGameAnalytics,
                                 IEventBusService eventBusService,
                                 IHeroGameModelBuilder heroGameModelBuilder)
        {
            _heroGameService = heroGameService;
            _heroGameMessagingService = heroGameMessagingService;
            _heroGameTypeMap = heroGameTypeMap;
            _heroGameAnalytics = heroGameAnalytics;
            _eventBusService = eventBusService;
            _heroGameModelBuilder = heroGameModelBuilder;
        }

        public Task<HeroExternalGameInfo> Activate(int heroId, string activationSource, CancellationToken stopToken)
        {
            // In some cases double activation could occur. We need to filter that cases and return the result of current activation task
            if (_gameActivationTask == null || _gameActivationTask.IsCompleted)
            {
                _gameActivationTask = ActivateInternal(heroId, activationSource, stopToken);
            }

            return _gameActivationTask;
        }

        private Task<HeroExternalGameInfo> ActivateInternal(int heroId, string activationSource, CancellationToken stopToken)
        {
            _heroId = heroId;
            _heroGameType = _heroGameTypeMap.GetGameTypeByHero(_heroId);
            // Disposing the previous registration first means a stop token from an earlier
            // activation no longer calls StopActivation for this one; disposing the default value
            // on the first activation does nothing.
            _stopActivationTokenRegistration.Dispose();
            _stopActivationTokenRegistration = stopToken.Register(StopActivation);
            
            // Started before the service call so the subscription is already in place when the
            // game message arrives, even if it comes before ActivateHero completes; the task is
            // only awaited later, under the timeout.
            Task<HeroExternalGameInfo> gameReceivedTask = WaitingForGame();

            // Each Then step runs after the previous one with its result: the HeroesDto from
            // ActivateHero goes to NotifyHeroGamesStateUpdated, then analytics is tracked, then
            // the game wait is bounded to 30 seconds, then HandleGame returns the game info.
            // OnError is the chain's error handler and unsubscribes from messaging.
            return Observable.FromAsync(() => _heroGameService.ActivateHero(heroId))
                             .Then(NotifyHeroGamesStateUpdated, stopToken)
                             .Then(x => TrackHeroAnalytics(activationSource), stopToken)
                             .Then(x => gameReceivedTask.WithTimeout(TimeSpan.FromMilliseconds(ActivationTimeout), stopToken), stopToken)
                             .Then(HandleGame, stopToken)
                             .Catch(OnError, null, stopToken);
        }

        private async Task<HeroExternalGameInfo> WaitingForGame()
        {
            // Subscription runs synchronously on the first call, before the await, so the
            // completion source exists by the time ActivateInternal continues.
            SubscribeOnMessaging();
            HeroExternalGameInfo gameInfo = await _gameReceivedTaskCompletionSource.Task;
            UnsubscribeFromMessaging();

            return gameInfo;
        }

        private HeroExternalGameInfo HandleGame(HeroExternalGameInfo gameInfo)
        {
            _heroId = EmptyHeroId;
            return gameInfo;
        }

        private void OnGameReceived(PuzzleGameActivationDto gameInfo)
        {
            string gameType = _heroGameTypeMap.GetGameTypeByHero(_heroId);
            var externalGameInfo = new HeroExternalGameInfo
                                      {
                                          GameId = gameInfo.gameUid,
                                          GameType = gameInfo.gameType
                                      };
            // Messages whose game type differs from the current hero's are ignored and the wait
            // continues; for example, while hero 8 is activating, only a message with game type
            // ShinyTvHero completes the wait.
            if (gameType != externalGameInfo.GameType)
                return;

            _gameReceivedTaskCompletionSource.SetResult(externalGameInfo);
        }

        private void TrackHeroAnalytics(string activationSource)
        {
            _heroGameAnalytics.TrackPuzzleMiniGameActivation(activationSource, _heroGameType);
        }

        private void OnError(Exception ex)
        {
            UnsubscribeFromMessaging();
        }

        private void StopActivation()
        {
            // Runs when the stop token is cancelled: removes its own registration and the message
            // subscription.
            _stopActivationTokenRegistration.Dispose();
            UnsubscribeFromMessaging();
        }

        private void SubscribeOnMessaging()
        {
            _gameReceivedTaskCompletionSource = new TaskCompletionSource<HeroExternalGameInfo>();
            _heroGameMessagingService.GameReceived += OnGameReceived;
        }

        private void UnsubscribeFromMessaging()
        {
            _heroGameMessagingService.GameReceived -= OnGameReceived;
            _gameReceivedTaskCompletionSource = null;
        }

        /// <summary>
        /// A null response publishes nothing, and the chain still goes on to analytics and the game
        /// wait.
        /// </summary>
        private void NotifyHeroGamesStateUpdated([CanBeNull] HeroesDto heroesDto)
        {
            if (heroesDto == null)
                return;

            var heroes = _heroGameModelBuilder.BuildHeroesInfo(heroesDto.Heroes);

            // Publishes the feature-filtered hero list on the hero game core topic for its
            // subscribers.
            _eventBusService.Publish<HeroGameInfo[]>("BRITEVEX.HeroGameCore", "HeroGamesStateUpdate", heroes);
        }
    }
}
