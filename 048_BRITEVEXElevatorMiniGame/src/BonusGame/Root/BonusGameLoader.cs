/*
 * Wraps the remote bonus game services for the client. Existing games come from the info service,
 * and previews and picks come from the v1 service. Each response is turned into a model by the
 * matching builder. All calls share one cancellation source that Dispose cancels, so any call
 * whose await finishes after disposal returns null instead of building a result. The three
 * confirmation methods are plain picks sent through PlayBonusGame with fixed item ids.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using BRITEVEX.ElevatorMiniGame.BonusGame.Builder;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.BonusGame.Root
{
    internal class BonusGameLoader : IBonusGameLoader
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BonusGameLoader");
        private readonly IBonusGameServiceInfoApi _serviceInfo;
        private readonly IBonusGameServiceV1Api _service;
        private readonly IBonusGameStateBuilder _stateBuilder;
        private readonly IBonusGameExistingGameBuilder _existingGameBuilder;
        /// <summary>
        /// Used only as a disposed flag: it is checked after each await but never passed to the
        /// service calls, so a pending request still runs to completion.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;

        public BonusGameLoader(
            IBonusGameServiceInfoApi serviceInfo,
            IBonusGameServiceV1Api service,
            IBonusGameStateBuilder stateBuilder,
            IBonusGameExistingGameBuilder existingGameBuilder)
        {
            _serviceInfo = serviceInfo;
            _service = service;
            _stateBuilder = stateBuilder;
            _existingGameBuilder = existingGameBuilder;
            _disposeToken = new CancellationTokenSource();
        }

        public void Dispose()
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        public async Task<BonusGameExistingGame[]> LoadExistingGames(string gameType)
        {
            BonusGameApiDescriptionDto response =
                await _serviceInfo.GetBonusGameInfos(gameType, useCached: false);

            if (_disposeToken.IsCancellationRequested)
            {
                return null;
            }

            return _existingGameBuilder.BuildExistingGames(response);
        }

        /// <summary>
        /// The trailing false argument is passed unchanged to the service; the returned preview is
        /// built into state, and its step is logged.
        /// </summary>
        public async Task<BonusGameState> GetGamePreview(string gameUid)
        {
            BonusGameApiPreviewDto response =
                await _service.GetGamePreview(gameUid, false);

            if (_disposeToken.IsCancellationRequested)
            {
                return null;
            }

            var state = _stateBuilder.BuildStateFromPreview(response);
            Log.Info($"Game step: {state.GameStep}");
            return state;
        }

        public async Task<BonusGameState> PlayBonusGame(string gameUid, int pickedItemId)
        {
            BonusGameApiPlayDto response =
                await _service.PlayBonusGame(gameUid, pickedItemId, false);

            if (_disposeToken.IsCancellationRequested)
            {
                return null;
            }

            var state = _stateBuilder.BuildStateFromPlay(response);
            Log.Info($"Game step: {state.GameStep}");
            return state;
        }

        /// <summary>
        /// Confirmations reuse the play request, so they follow the same null-after-dispose rule
        /// and the same state building as an ordinary pick.
        /// </summary>
        public Task<BonusGameState> ForceEndGameConfirmation(string gameUid)
        {
            return PlayBonusGame(gameUid, 1000);
        }

        public Task<BonusGameState> EndGameConfirmation(string gameUid)
        {
            return PlayBonusGame(gameUid, 3000);
        }

        public Task<BonusGameState> BombConfirmation(string gameUid)
        {
            return PlayBonusGame(gameUid, 2000);
        }
    }
}
