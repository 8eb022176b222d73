/*
 * Delivers Heroes mini-games to listeners of the MiniGameReceived event from two sources: live
 * game-created messages from the messaging service, and a restore pass that asks the mini-game
 * service API for existing games of each known type. Both paths run only when the standalone
 * mini-games feature is enabled. Both pass each game DTO to HandleMiniGameReceived, which parses
 * its info payload into a hero description and raises the event. Subscribe stores a subscription
 * token that Dispose releases. Live messages are marshalled through the thread environment, while
 * restore invokes the handler directly from the awaiting code.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Messaging;
using Monosyne.Ext;
using Newtonsoft.Json;
using BRITEVEX.HeroesMiniGames.Model;
using BRITEVEX.Messaging;
using BRITEVEX.MiniGameService.API;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.Segmentation.API;
using SF.Common.Utils;
using Monosyne.Threading;
using Nito.AsyncEx;
using Core.Utils;

namespace BRITEVEX.HeroesMiniGames.Service
{
    public class HeroesMiniGameService : IHeroesMiniGameService, IDisposable
    {
        /// <summary>
        /// The mini-game types that TryRestore queries, in the order they are restored.
        /// </summary>
        private static readonly string[] Types =
        {
            ClickForRewardMiniGame,
            OneOfThreeMiniGame
        };

        private const string HeroesMiniGameMessageType = "minigame.gameCreatedForUser";
        private const string ClickForRewardMiniGame = "lion_mini_game";
        private const string OneOfThreeMiniGame = "wolf_mini_game";

        public event Action<MiniGameClientInfo> MiniGameReceived;

        private readonly IRenvatraMessagingService _messagingService;
        private readonly IMiniGameServiceApi _miniGameServiceApi;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IFeatureProvider _featureProvider;
        private readonly IExecutionStrategies _executionStrategies;
        private IDisposable _subscriptionToken;

        public HeroesMiniGameService(
            IRenvatraMessagingService messagingService, 
            IMiniGameServiceApi miniGameServiceApi, 
            IThreadEnvironment threadEnvironment,
            IFeatureProvider featureProvider,
            IExecutionStrategies executionStrategies)
        {
            _messagingService = messagingService;
            _miniGameServiceApi = miniGameServiceApi;
            _threadEnvironment = threadEnvironment;
            _featureProvider = featureProvider;
            _executionStrategies = executionStrategies;
        }

        public void Dispose()
        {
            _subscriptionToken.DisposeIfNotNull();
        }

        /// <summary>
        /// Types are restored one after another. Cancellation is checked only between types, so the
        /// first type's request still runs when the token is already cancelled, and the token is
        /// never passed to the API call.
        /// </summary>
        public async Task TryRestore(CancellationToken cancellationToken)
        {
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.HeroesStandaloneMiniGamesFeatureAvailable))
            {
                foreach (var p in Types)
                {
                    await TryRestoreMiniGameType(p);
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                }
            }
        }

        public async Task Subscribe()
        {
            // The null token check makes repeated calls subscribe only once.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.HeroesStandaloneMiniGamesFeatureAvailable) && _subscriptionToken is null)
            {
                _subscriptionToken = await _messagingService.Messenger.Subscribe<MiniGamesInfoDto>(
                    HeroesMiniGameMessageType,
                    OnHeroesGameReceived,
                    replayMode: MessageReplayMode.ReplayLast);
            }
        }

        /// <summary>
        /// Returns a task that completes only after the handler has run on the marshalled thread,
        /// or faults with the handler's exception. The messenger therefore observes failures from
        /// deserialization or from event subscribers.
        /// </summary>
        private Task OnHeroesGameReceived(Message<MiniGamesInfoDto> arg)
        {
            var miniGameTcs = new TaskCompletionSource();

            _threadEnvironment.MarshalAsync(() =>
            {
                try
                {
                    HandleMiniGameReceived(arg.Payload);
                    miniGameTcs.SetResult();
                }
                catch (Exception e)
                {
                    miniGameTcs.TrySetException(e);
                }
            });

            return miniGameTcs.Task;
        }

        private void HandleMiniGameReceived(MiniGamesInfoDto dto)
        {
            // The info field is turned back into its string form and parsed again as JSON into
            // HeroMiniGameInfo. If that text does not deserialize, the exception propagates to the
            // caller.
            var gameInfo = JsonConvert.DeserializeObject<HeroMiniGameInfo>(dto.info.ToString());
            var clientGameInfo = new MiniGameClientInfo
            {
                GameId = dto.gameId,
                GameType = dto.type,
                HeroInfo = gameInfo
            };

            MiniGameReceived?.Invoke(clientGameInfo);
        }

        private async Task TryRestoreMiniGameType(string miniGameType)
        {
            // Here a new empty description DTO is the fallback for handled exceptions, so the
            // result is checked for a missing game list rather than for null.
            var dto = await Exec.AsyncBlock(() => _miniGameServiceApi.GetMiniGameInfos(miniGameType))
                .With(func => _executionStrategies.ReturnOnException<ApiCommunication.Exceptions.ApiResponseException, MiniGameServiceApiDescriptionDto>(func, new MiniGameServiceApiDescriptionDto()))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new MiniGameServiceApiDescriptionDto()))
                .Build();

            // Null or empty game lists are skipped, and each listed game raises MiniGameReceived
            // in turn.
            if (!dto.games.IsNullOrEmpty())
            {
                foreach (var gameDto in dto.games)
                {
                    HandleMiniGameReceived(gameDto);
                }
            }
        }
    }
}
