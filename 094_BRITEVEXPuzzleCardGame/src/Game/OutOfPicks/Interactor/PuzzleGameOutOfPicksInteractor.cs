/*
 * Backs the out-of-picks screen. It reports from minigame storage whether the player has rewards,
 * remaining purchases or paid picks, and it handles buying extra picks. A purchase goes through
 * the extra-picks service. A positive result triggers a bonus-game play call before the count is
 * written to storage, while -1 makes the purchase fail with InvalidResponseException. Gems
 * availability comes from a segmentation feature flag.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using ApiCommunication.Exceptions;
using ApiCommunication.Network;

using Autofac;

using global::BonusGame.Api.Service.V1;

using Core;
using Core.Utils;

using SF.Common.Model.Purchase;
using SF.Common.ObjectRef;
using SF.Common.Service.Model;
using SF.Common.Utils;

using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Service;
using BRITEVEX.Segmentation.API;

using _BP = global::BonusGame.Api.Model.Dto.V1;

using BRITEVEX.BonusGame.Controller;



namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor
{
    public class PuzzleGameOutOfPicksInteractor : IPuzzleGameOutOfPicksInteractor
    {
        private readonly IPuzzleMinigameStorageMutable _storage;
        private readonly IBonusGameServiceV1Api _service;
        private readonly IPuzzleCardGameExtraPicksService _extraPicksService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IPuzzleGameContext _gameContext;
        private readonly IFeatureProvider _featureProvider;

        public PuzzleGameOutOfPicksInteractor(
            IPuzzleMinigameStorageMutable storage,
            IBonusGameServiceV1Api service,
            IPuzzleCardGameExtraPicksService extraPicksService,
            IExecutionStrategies executionStrategies,
            IPuzzleGameContext gameContext,
            IFeatureProvider featureProvider
        )
        {
            _storage = storage;
            _service = service;
            _extraPicksService = extraPicksService;
            _executionStrategies = executionStrategies;
            _gameContext = gameContext;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// A completed item counts as a reward only once its reward type has moved past
        /// None.
        /// </summary>
        public bool HasAnyReward => _storage.CompletedItems.Any(i => i.Reward.Type != PuzzleGameRewardType.None);

        /// <summary>
        /// True only for a strictly positive count of remaining purchases in storage.
        /// </summary>
        public bool HasPurchases => _storage.PurchasesLeft.Value > 0;

        /// <summary>
        /// True when any completed item was a paid pick, and false for an empty list.
        /// </summary>
        public bool HasPaidPicks => _storage.CompletedItems.Any(i => i.Item.Info.ItemKind == PuzzleGameItemKind.Paid);

        public bool IsGemsAvailable() => _featureProvider.IsSegmentIdEnabled(GameFeature.PagingWallet_GemsOnSaleV3);

        /// <summary>
        /// Outcomes by result: a positive result makes the play call and then stores the count, -1
        /// throws and leaves storage untouched, and zero or any other negative is stored as
        /// returned. For example, a purchase returning 3 awaits TriggerGame and then sets picks
        /// left to 3.
        /// </summary>
        public async Task<int> BuyExtraPicks(PuzzleGameSkinType skinType)
        {
            int picksBought = await _extraPicksService.BuyExtraPicks(skinType);
            if (picksBought > 0)
            {
                // Awaited before SetPicksLeft, so an exception escaping the play call leaves the
                // stored count unchanged.
                await TriggerGame();
            }
            else if (picksBought == -1)
            {
                throw new InvalidResponseException("Failed to retrieve payment page info for purchasing extra picks.");
            }

            // The value stored is the count bought by this purchase.
            _storage.SetPicksLeft(picksBought);

            return picksBought;
        }

        /// <summary>
        /// Passes straight through to the extra-picks service for the given skin.
        /// </summary>
        public async Task<ExtraPicksInfo> GetExtraPicksInfo(PuzzleGameSkinType skinType)
        {
            return await _extraPicksService.GetExtraPicksInfo(skinType);
        }

        private async Task TriggerGame()
        {
            // The play call is wrapped by two execution strategies, one keyed to
            // NoResponseException and one to recoverable exceptions. Its returned DTO is
            // discarded.
            await Exec.AsyncBlock(() => _service.PlayBonusGame(_gameContext.GameId, 0, false))
                .With(func => _executionStrategies.ReturnOnException<NoResponseException, _BP.BonusGameApiPlayDto>(func))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
        }
    }
}
