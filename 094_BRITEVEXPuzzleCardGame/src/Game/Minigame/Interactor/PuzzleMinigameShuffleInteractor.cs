/*
 * Refreshes the list of minigame items not yet picked by asking the bonus game service for either
 * a preview or a play. It turns the response into PuzzleGameData, keeps only the unselected items,
 * and pairs each one with the reward of the combination that shares its FeatureId. Both update
 * methods store the new list in the mutable storage before returning it. The read-only properties
 * read that same storage, so they reflect the latest call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using global::BonusGame.Api.Model.Dto.V1;
using global::BonusGame.Api.Service.V1;
using Core.Utils;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    public class PuzzleMinigameShuffleInteractor : IPuzzleMinigameShuffleInteractor
    {
        public IEnumerable<PuzzleGamePickResult> NotCompletedItems => _storage.NonCompletedItems.Value;
        public IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems => _storage.CompletedItems;
        /// <summary>
        /// True when any remaining item still carries a prize, meaning its reward type is not None
        /// and its value is above zero; an item whose value is 0 does not count.
        /// </summary>
        public bool HasNonPickedPrizes => NotCompletedItems.Any(i => i.Reward.Type != PuzzleGameRewardType.None && i.Reward.Value > 0);

        private readonly IPuzzleMinigameStorageMutable _storage;
        private readonly IBonusGameServiceV1Api _service;
        private readonly IPuzzleGameContext _gameContext;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IPuzzleMinigameDataBuilder _stateBuilder;

        public PuzzleMinigameShuffleInteractor(IPuzzleMinigameStorageMutable storage,
            IBonusGameServiceV1Api service,
            IPuzzleGameContext gameContext,
            IExecutionStrategies executionStrategie,
            IPuzzleMinigameDataBuilder stateBuilder)
        {
            _storage = storage;
            _service = service;
            _gameContext = gameContext;
            _executionStrategies = executionStrategie;
            _stateBuilder = stateBuilder;
        }

        public async Task<IEnumerable<PuzzleGamePickResult>> TryUpdateNotCompletedItems()
        {
            // The strategies are given the default preview DTO as the value to return on an
            // ApiResponseException or a recoverable exception, so gameData can be that default
            // value instead of an exception reaching the caller.
            var gameData = await Exec.AsyncBlock(
                    () => _service.GetGamePreview(_gameContext.GameId, false))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, BonusGameApiPreviewDto>(func, default(BonusGameApiPreviewDto)))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(BonusGameApiPreviewDto)))
                .Build();

            var results = SelectResults(_stateBuilder.Build(gameData));
            _storage.SetNotCompletedItems(results);
            return results;
        }

        public async Task<IEnumerable<PuzzleGamePickResult>> UpgradeItems()
        {
            var gameData = await Exec.AsyncBlock(
                    () => _service.PlayBonusGame(_gameContext.GameId, 0, false))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, BonusGameApiPlayDto>(func, default(BonusGameApiPlayDto)))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, default(BonusGameApiPlayDto)))
                .Build();

            // When the response or its selectedItems is missing, the result is an empty list, and
            // that empty list still replaces the stored non-completed items.
            var results = gameData?.selectedItems != null
                ? SelectResults(_stateBuilder.BuildFromDiff(gameData))
                : new List<PuzzleGamePickResult>();
            _storage.SetNotCompletedItems(results);
            return results;
        }

        /// <summary>
        /// Drops selected items before mapping. For example, if items B with FeatureId 3 and C with
        /// FeatureId 5 are left unselected, the result is B with combination 3's reward and C with
        /// combination 5's reward, in item order.
        /// </summary>
        private static List<PuzzleGamePickResult> SelectResults(PuzzleGameData gameData)
        {
            var results = gameData.Items
                .Where(i => !i.Info.Selected)
                .ToList()
                .Select(i => CreatePickResult(i, gameData))
                .ToList();
            return results;
        }

        private static PuzzleGamePickResult CreatePickResult(PuzzleGameItem item, PuzzleGameData data)
        {
            // First throws InvalidOperationException when no combination has the item's FeatureId;
            // when several match, the reward of the earliest one is used.
            var combination = data.Combinations.First(c=> c.FeatureId == item.Info.FeatureId);
            return new PuzzleGamePickResult(item, combination.Reward);
        }
    }
}
