/*
 * Supplies the shows-over popup with its data and its end-of-game actions, reading everything from
 * the game storage's GameState and GameInfo. ActDescription and CoinsReward feed the popup text
 * and the coin animation. EndGameConfirmation tells the bonus game loader to close the game,
 * normally or by force. HandleRewards then takes one reward per type from the matched combinations
 * and triggers follow-up effects. The presenter calls EndGameConfirmation before HandleRewards.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using Monosyne;
using SF.Common.Model;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.BonusGame.Root;
using BRITEVEX.ElevatorMiniGame.Game.Analytics;
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.Common.Formatter;
using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.ShowsOverScreen.Interactor
{
    internal class ElevatorMiniGameShowsOverScreenInteractor : IElevatorMiniGameShowsOverScreenInteractor
    {
        private readonly IElevatorMiniGameStorage _gameStorage;
        private readonly IBonusGameLoader _bonusGameLoader;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;
        private readonly IBonusGameStateExtractor _bonusGameStateExtractor;
        private readonly IElevatorMiniGameRewardValueFormatter _rewardValueFormatter;
        private readonly IEventBusService _busService;
        private readonly IBoostersService _boostersService;
        private readonly IElevatorMiniGameAnalytics _analytics;
        private static readonly Logger Log = LogManager.Default.GetLogger<ElevatorMiniGameShowsOverScreenInteractor>();

        public ElevatorMiniGameShowsOverScreenInteractor(IElevatorMiniGameStorage gameStorage, 
                                                         IBonusGameLoader bonusGameLoader, 
                                                         IElevatorMiniGameDynamicAssetsManager assetsManager, 
                                                         IBonusGameStateExtractor bonusGameStateExtractor, 
                                                         IElevatorMiniGameRewardValueFormatter rewardValueFormatter, 
                                                         IEventBusService busService, 
                                                         IBoostersService boostersService,
                                                         IElevatorMiniGameAnalytics analytics)
        {
            _gameStorage = gameStorage;
            _bonusGameLoader = bonusGameLoader;
            _assetsManager = assetsManager;
            _bonusGameStateExtractor = bonusGameStateExtractor;
            _rewardValueFormatter = rewardValueFormatter;
            _busService = busService;
            _boostersService = boostersService;
            _analytics = analytics;
        }

        public string ActDescription
        {
            get
            {
                var gameState = _gameStorage.GameState;
                // Adds 1 to both values, so Level 2 with LevelMax 4 displays as "3/5".
                return $"{gameState.Info.Level + 1}/{gameState.Info.LevelMax + 1}";
            }
        }

        public Task<Unit> HandleRewards()
        {
            var rewards = CalculateAggregatedRewards();

            foreach (var reward in rewards)
            {
                // For a reward with this SkuId, publishes a PachinkoReceived event on the
                // BRITEVEX.ElevatorMiniGame channel, carrying the reward's BoardId.
                if ((SkuId)146 == reward.SkuId)
                    _busService.Publish("BRITEVEX.ElevatorMiniGame", "PachinkoReceived", reward.BoardId);

                // For any of these three SkuIds it calls GetActiveBoosters and discards the return
                // value, so only the call's side effects matter.
                if (reward.SkuId == (SkuId)26 || reward.SkuId == (SkuId)27 || reward.SkuId == (SkuId)35)
                    _boostersService.GetActiveBoosters();
            }


            // All the work above runs synchronously, and the returned task is already complete.
            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Recomputes the summary on every access. It takes the first entry whose RewardType equals
        /// "coins" exactly, case-sensitively. If no entry matches, the result is 0.
        /// </summary>
        public double CoinsReward => CalculateRewardsSummary()
                                      .FirstOrDefault(p => p.RewardType == "COINS".ToLower())
                                      ?.Value ?? 0;

        private BonusGameRewardSummary[] CalculateRewardsSummary()
        {
            return _bonusGameStateExtractor.CalculateRewardsSummary(_gameStorage.GameState);
        }

        private List<BonusGameReward> CalculateAggregatedRewards()
        {
            // Only rewards from matched combinations count, kept in combination order.
            var rewards = _gameStorage.GameState.Combinations
                                      .Where(p => p.IsMatched)
                                      .Select(p => p.Reward).ToList();
            var rewardTypes = rewards.Select(p => p.Type)
                                     .Distinct();
            var res = new List<BonusGameReward>();
            foreach (var rewardType in rewardTypes)
            {
                // Keeps the first reward of each type and drops the rest rather than summing them.
                // For example, matched rewards coins 100, coins 50 and a booster give coins 100
                // and the booster. With no matches the list is empty, and HandleRewards does
                // nothing.
                var reward = rewards.Where(p => p.Type == rewardType).ToList().ElementAt(0);
                res.Add(reward);
            }

            return res;
        }

        public async Task<Unit> EndGameConfirmation()
        {
            var isLastLevelReached = _gameStorage.GameState.Info.LastLevelReached;
            var gameId = _gameStorage.GameInfo.GameId;
            // Reaching the last level takes the normal confirmation. Otherwise the player is
            // leaving early, so a leave event with "GrabAndGoCollect" is logged first and the end
            // is forced.
            if (isLastLevelReached)
            {
                await _bonusGameLoader.EndGameConfirmation(gameId);
            }
            else
            {
                _analytics.LogLeaveSlotoShow("GrabAndGoCollect");
                await _bonusGameLoader.ForceEndGameConfirmation(gameId);
            }
            return Unit.Nothing;
        }
    }
}
