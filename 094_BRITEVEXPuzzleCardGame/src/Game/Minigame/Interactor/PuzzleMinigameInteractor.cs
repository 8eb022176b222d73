/*
 * Refreshes the minigame from the preview endpoint and derives status flags from storage.
 * UpdateState fetches the preview and builds PuzzleGameData with the data builder. It then records
 * every already-selected item as a pick result and finally stores the data and the picks and
 * purchases counters. The flags hold no cached values and read storage on each access.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor {
    using System.Linq;
    using System.Threading.Tasks;
    using ApiCommunication.Exceptions;
    using global::BonusGame.Api.Service.V1;
    using Common.Model;
    using Core.Utils;
    using Storage;
    using SF.Common.Utils;

    public class PuzzleMinigameInteractor : IPuzzleMinigameInteractor {
        private readonly IPuzzleMinigameStorageMutable _storage;
        private readonly IBonusGameServiceV1Api _service;
        private readonly BRITEVEX.PuzzleCardGame.API.IPuzzleGameContext _gameContext;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IPuzzleMinigameDataBuilder _stateBuilder;

        public PuzzleMinigameInteractor(
            IPuzzleMinigameStorageMutable storage,
            IBonusGameServiceV1Api service,
            BRITEVEX.PuzzleCardGame.API.IPuzzleGameContext gameContext,
            IExecutionStrategies executionStrategie,
            IPuzzleMinigameDataBuilder stateBuilder
        ) {
            this._storage = storage;
            this._service = service;
            this._gameContext = gameContext;
            this._executionStrategies = executionStrategie;
            this._stateBuilder = stateBuilder;
        }

        public bool HasPicks => _storage.PicksLeft.Value > 0;
        public bool HasCoins => _storage.CompletedItems.Any(
            i => i.Reward.Type == PuzzleGameRewardType.Coins
        );
        public bool HasReward => _storage.CompletedItems.Any(
            i => i.Reward.Type != PuzzleGameRewardType.None
        );
        public bool HasPurchases => _storage.PurchasesLeft.Value > 0;
        /// <summary>
        /// A prize counts only if its reward has a type and a positive value, so zero-value rewards
        /// are ignored.
        /// </summary>
        public bool HasNonPickedPrizes => _storage.NonCompletedItems.Value.Any(
            i => i.Reward.Type != PuzzleGameRewardType.None && i.Reward.Value > 0
        );

        public async Task<bool> UpdateState() {
            // Both wrappers supply null as their fallback result, and the null check below relies
            // on that.
            var gameApiState = await Exec.AsyncBlock(
                () => _service.GetGamePreview(this._gameContext.GameId, false)
            ).With(
                func => this._executionStrategies.ReturnOnException<ApiResponseException, global::BonusGame.Api.Model.Dto.V1.BonusGameApiPreviewDto>(func, null)
            ).With(
                func => this._executionStrategies.ReturnOnRecoverableException(func, null)
            ).Build();

            // On a failed fetch, storage is left untouched and the caller gets false.
            if (gameApiState == null) {
                return false;
            }

            var data = this._stateBuilder.Build(gameApiState);

            // ToList materializes the results before any storage call, so the deferred item
            // sequence is built only once here.
            var pickResults = data.Items
                .Where(i => i.Info.Selected)
                .Select(i => PuzzleMinigameInteractor.CreatePickResult(i, data))
                .ToList()
            ;

            // Every selected item in the preview is added on each call, which restores earlier
            // picks, for example after a reload.
            foreach (var pickResult in pickResults) {
                _storage.AddPickResult(pickResult);
            }

            _storage.SetData(data);
            _storage.SetPicksLeft(data.Info.PicksLeft);
            _storage.SetPurchasesLeft(data.Info.PurchasesLeft);

            return true;
        }

        private static PuzzleGamePickResult CreatePickResult(
            PuzzleGameItem item,
            PuzzleGameData data
        ) {
            // First throws InvalidOperationException when no combination has the item's FeatureId;
            // items and combinations are matched by FeatureId, not by position.
            var combination = data.Combinations.First(c => c.FeatureId == item.Info.FeatureId);

            return new PuzzleGamePickResult(item, combination.Reward);
        }
    }
}
