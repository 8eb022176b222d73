/*
 * Prepares the winning-screen reward and collects it. Reward is computed lazily from the final
 * reward storage: coins come from the regular reward, and each other extra reward gets an
 * additional-reward model with an icon URL and, for game mania, a machine icon. Collect calls the
 * service, collects each returned user bonus, hands the non-regular rewards one by one to the SKU
 * handler, and reduces their results to a single CollectResult by close-action priority.
 */
using Newtonsoft.Json;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.WheelOfStarsV2.API.Context;
using BRITEVEX.WheelOfStarsV2.Common.Service;
using BRITEVEX.WheelOfStarsV2.Common.Storage;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Commands;
using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using static BRITEVEX.WheelOfStarsV2.Common.Model.Models.AssetsManifestModel;
using SF.Common.Model;
using SF.Common.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Interactor
{
    internal class WOSWinningScreenInteractor : IWOSWinningScreenInteractor
    {
        private readonly IBalance _balance;
        private readonly IWosService _wosService;
        private readonly IWOSContext _context;
        private readonly IFinalRewardStorageMutator _finalRewardStorage;
        private readonly IWOSSkuHandler _skuHandler;
        private readonly ICreateGameIconCommand _createGameIconCommand;
        private readonly IGameStateStorage _gameStateStorage;
        private readonly IUserBonusService _userBonusService;
        private WosRewardViewModel _reward;
        public double RealBalance => _balance.RealBalance;

        /// <summary>
        /// Computed on first read and cached, so later changes to the reward storage are not
        /// reflected.
        /// </summary>
        public WosRewardViewModel Reward =>
            _reward ?? (_reward = CalculateReward());

        public WOSWinningScreenInteractor(IBalance balance, 
            IWosService wosService, 
            IWOSContext context, 
            IFinalRewardStorageMutator finalRewardStorage, 
            IWOSSkuHandler skuHandler,
            ICreateGameIconCommand createGameIconCommand,
            IGameStateStorage gameStateStorage, 
            IUserBonusService userBonusService)
        {
            _balance = balance;
            _wosService = wosService;
            _context = context;
            _finalRewardStorage = finalRewardStorage;
            _skuHandler = skuHandler;
            _createGameIconCommand = createGameIconCommand;
            _gameStateStorage = gameStateStorage;
            _userBonusService = userBonusService;
        }

        private WosRewardViewModel CalculateReward()
        {
            var reward = new WosRewardViewModel();
            reward.CoinsAmount = GetCoinsAmount();

            var rewardModelils = _finalRewardStorage.RewardsModel.ExtraRewards
                .Where(p => p.SkuId != SkuId.RegularReward)
                .ToList();

            // With no non-regular rewards, AdditionalRewards is left unassigned rather than set to
            // an empty array.
            if (rewardModelils.Count > 0)
            {
                reward.AdditionalRewards = new WOSAdditionalRewardModel[rewardModelils.Count];

                for (var i = 0; i < rewardModelils.Count(); i++)
                {
                    reward.AdditionalRewards[i] = CreateAdditionalReward(rewardModelils[i]);
                }
            }

            return reward;
        }

        private WOSAdditionalRewardModel CreateAdditionalReward(RewardModel rewardModel)
        {
            var result = new WOSAdditionalRewardModel();

            // Becomes null when no winning-screen manifest entry has the reward's asset key.
            result.AdditionalIconUrl = _gameStateStorage.AssetsManifestModel.WinningScreenAssetManifestModel
                .FirstOrDefault(p => p.AssetKey == rewardModel.AssetKey)?.RewardUrl;

            // Only game-mania rewards get a machine icon, which may be null if the machine id is
            // unknown.
            if (rewardModel.SkuId == SkuId.GameManiaSku)
            {
                result.MachineIcon = _createGameIconCommand.Create(rewardModel.SkuData.MachineId);
                result.IsGameMania = true;
            }

            return result;
        }

        private double GetCoinsAmount()
        {
            var coinsModel = _finalRewardStorage.RewardsModel.ExtraRewards.
                FirstOrDefault(p => p.SkuId == SkuId.RegularReward);

            // The first regular reward supplies the coins, and the amount is 0 when there is none.
            return coinsModel != null ? 
                coinsModel.SkuData.Amount : 
                0;
        }

        public async Task<CollectResult> Collect(IViewContext viewContext, CancellationToken token)
        {
            var result = await _wosService.Collect(_context.CollectionId);

            // Bonuses are collected before the cancellation check, so they are still collected
            // when the token is cancelled afterwards.
            if (result?.bonusIds != null && result.bonusIds.Any())
            {
                foreach (var item in result.bonusIds)
                {
                    await _userBonusService.Collect(item.bonusId,
                        BonusTypeId.SmWheelOfStars2,
                        true);
                }
            }

            // A cancelled token or a null service result counts as failure, with close action None
            // and -1.
            if (token.IsCancellationRequested || result == null)
            {
                return new CollectResult(false, WOSCloseAction.None, -1);
            }

            var skuRewards = _finalRewardStorage.RewardsModel.ExtraRewards
                .Where(p => p.SkuId != SkuId.RegularReward).ToList();

            if (!skuRewards.Any())
            {
                return new CollectResult(true, WOSCloseAction.None, -1);
            }

            var collectResults = new List<CollectResult>();

            // Handlers run one at a time in list order. After a cancellation, the result of the
            // handler that just finished is dropped and no later handler runs.
            foreach (var rewardModel in FilterExtraMiniGames(skuRewards))
            {
                var skuResult = await _skuHandler.Handle(rewardModel.SkuId,
                    rewardModel.SkuData,
                    viewContext);

                if (token.IsCancellationRequested)
                {
                    return new CollectResult(false, WOSCloseAction.None, -1);
                }

                collectResults.Add(skuResult);
            }

            // The array order is the priority: any OpenMachine result beats Close, and the first
            // match is returned. For results Close, OpenMachine, None, the OpenMachine result is
            // returned. When neither action is present, the result is success with None.
            var closeActions = new[]
            {
                WOSCloseAction.OpenMachine,
                WOSCloseAction.Close,
            };

            foreach (var closeAction in closeActions)
            {
                if (collectResults.Any(p => p.CloseAction == closeAction))
                {
                    return collectResults.FirstOrDefault(p => p.CloseAction == closeAction);
                }
            }

            return new CollectResult(true, WOSCloseAction.None, -1);
        }

        /// <summary>
        /// Keeps at most one wild-card mini game. With two or more, all of them are removed and the
        /// first is appended at the end. For Wild A, Coins, Wild B the result is Coins, Wild A.
        /// With fewer than two, the same list instance is returned.
        /// </summary>
        private List<RewardModel> FilterExtraMiniGames(List<RewardModel> rewards)
        {
            var wildMiniGames = rewards.Where(IsWildMiniGame).ToList();
            var numberOfWildMiniGames = wildMiniGames.Count();
            if (numberOfWildMiniGames < 2)
            {
                return rewards;
            }

            return rewards.Where(p => !IsWildMiniGame(p)).Concat(new[] { wildMiniGames.First() }).ToList();
        }

        private static bool IsWildMiniGame(RewardModel rewardModel)
        {
            // A reward counts as a wild-card mini game only when both the SKU and the exact
            // game-type string match.
            return rewardModel.SkuId == SkuId.MiniGame &&
                   rewardModel.SkuData.GameType == "wild-card";
        }
    }
}
