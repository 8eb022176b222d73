/*
 * Finds and collects the bonuses a user won in one pachinko game, picked by bonus type and game
 * id. UpdateRewards refreshes the user bonus service, keeps the first matching coins bonus, and
 * builds one list per other SKU, each paired with an optional follow-up action. CollectRewards
 * collects the coins bonus first, then every listed bonus in list order, removing each collected
 * bonus from the service and awaiting its follow-up. Coins then exposes the coins bonus value.
 * UpdateRewards must run first, otherwise there is no coins bonus and CollectRewards returns Fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.Pachinko;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using Core.Utils;
using SF.Common.Model;
using SF.Common.Utils;

namespace BRITEVEX.Pachinko.Utils
{
    public class PachinkoRewardsCollector
    {
        /// <summary>
        /// Event bus channel and topic used by PublishCollectedBonusEvent, which is the follow-up
        /// for collected Piggy bonuses.
        /// </summary>
        private const string BonusCollectedChannel = "BRITEVEX.Arena:GiftUserBonuses";
        private const string BonusCollectedTopic = "UserBonusCollectedWithResult";

        private readonly IUserBonusService _userBonusService;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IEventBusService _eventBusService;
        private readonly IBoostersService _boostersService;
        private readonly BonusTypeId _bonusType;
        private readonly string _gameId;
        /// <summary>
        /// Each entry pairs the bonuses won for one SKU with the action to run after each
        /// successful collect; a null action means none. UpdateRewards appends to this list and
        /// CollectRewards walks it in order.
        /// </summary>
        private readonly List<Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>> _bonusesCollection;

        /// <summary>
        /// Null until UpdateRewards finds a coins bonus for this game; while null, CollectRewards
        /// returns Fail without collecting anything.
        /// </summary>
        private UserBonus _coinsBonus;
        /// <summary>
        /// Stays 0 until CollectRewards has finished the other SKUs, then holds the coins bonus
        /// value.
        /// </summary>
        private double _rewardedCoins;

        public PachinkoRewardsCollector(IUserBonusService userBonusService, IExecutionStrategies executionStrategies, 
            IEventBusService eventBusService, IBoostersService boostersService, BonusTypeId bonusType, string gameId)
        {
            _userBonusService = userBonusService;
            _executionStrategies = executionStrategies;
            _eventBusService = eventBusService;
            _boostersService = boostersService;
            _bonusType = bonusType;
            _gameId = gameId;
            _bonusesCollection = new List<Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>>();
            _rewardedCoins = 0d;
        }

        public double Coins => _rewardedCoins;

        public async Task UpdateRewards(CancellationToken cancellationToken)
        {
            await _userBonusService.Refresh();

            // Returning here skips the selection, so the coins bonus and the lists keep whatever
            // they held before this call.
            if (cancellationToken.IsCancellationRequested) return;
            
            // Each SKU reads its own bonus info type to match the game id; the coins and piggy
            // infos nest the id one level deeper than the others.
            _coinsBonus = GetBonusesWon(SkuId.Coins,
                    b => b.GetBonusInfo<PachinkoBonusInfo>().pachinkoGameId.pachinkoGameId == _gameId)
                .FirstOrDefault();
            // The order of these adds fixes the collection order: Card, Piggy, GameMania,
            // LevelBoom, MegaBonanza, then FreeBonusGame.
            _bonusesCollection.Add(new Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>(
                GetBonusesWon(SkuId.Card, b => b.GetBonusInfo<PachinkoCardBonusInfo>().pachinkoGameId == _gameId),
                null));
            _bonusesCollection.Add(new Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>(
                GetBonusesWon(SkuId.Piggy, b => b.GetBonusInfo<PachinkoBonusInfo>().pachinkoGameId.pachinkoGameId == _gameId),
                PublishCollectedBonusEvent));
            _bonusesCollection.Add(new Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>(
                GetBonusesWon(SkuId.GameMania, b => b.GetBonusInfo<PachinkoGameIdInfo>().pachinkoGameId == _gameId),
                null));
            // LevelBoom, MegaBonanza and FreeBonusGame share CollectBoosters, which reloads active
            // boosters after each one is collected.
            _bonusesCollection.Add(new Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>(
                GetBonusesWon(SkuId.LevelBoom, b => b.GetBonusInfo<PachinkoGameIdInfo>().pachinkoGameId == _gameId),
                CollectBoosters));
            _bonusesCollection.Add(new Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>(
                GetBonusesWon(SkuId.MegaBonanza, b => b.GetBonusInfo<PachinkoGameIdInfo>().pachinkoGameId == _gameId),
                CollectBoosters));
            _bonusesCollection.Add(new Tuple<List<UserBonus>, Func<CollectUserBonusResponse, CancellationToken, Task>>(
                GetBonusesWon(SkuId.FreeBonusGame, b => b.GetBonusInfo<PachinkoGameIdInfo>().pachinkoGameId == _gameId),
                CollectBoosters));
        }

        /// <summary>
        /// The result depends only on the coins bonus: Fail when none was found, Success when its
        /// collect returned a response, NotCollected otherwise. The other SKUs are still attempted
        /// when the coins collect fails.
        /// </summary>
        public async Task<PachinkoCollectRewardResult> CollectRewards(CancellationToken cancellationToken)
        {
            if (_coinsBonus == null) return PachinkoCollectRewardResult.Fail;
            
            // The coins collect does not take the cancellation token; cancellation is only checked
            // per bonus inside CollectSkuBonuses.
            var collectedCoinsBonus = await CollectSingleBonus(_coinsBonus);
            foreach (var bonusCollection in _bonusesCollection)
            {
                await CollectSkuBonuses(bonusCollection.Item1, cancellationToken, bonusCollection.Item2);
            }

            // The value comes from the stored bonus, so Coins is set even when the coins collect
            // returned no response.
            _rewardedCoins = _coinsBonus.GetBonusValue();

            if (collectedCoinsBonus != null)
            {
                _userBonusService.RemoveBonus(collectedCoinsBonus.BonusType, collectedCoinsBonus.BonusId);
                return PachinkoCollectRewardResult.Success;
            }

            return PachinkoCollectRewardResult.NotCollected;
        }

        /// <summary>
        /// Reads a snapshot of the user's bonuses of this collector's bonus type and keeps each
        /// bonus that has a SKU unit with the given id and satisfies the predicate. Because of the
        /// &amp;&amp; short-circuit, the predicate runs only for bonuses with a matching unit. For
        /// example, a bonus whose only unit is Piggy never has its Card info read.
        /// </summary>
        private List<UserBonus> GetBonusesWon(SkuId skuId, Predicate<UserBonus> predicate)
        {
            var skuBonuses = _userBonusService.GetBonusesInfo(_bonusType).ToArray();
            var result = new List<UserBonus>();
            foreach (var bonus in skuBonuses)
            {
                if (bonus.SkuUnits.Any(dto => dto.skuId == skuId && predicate(bonus)))
                {
                    result.Add(bonus);
                }
            }

            return result;
        }

        /// <summary>
        /// Cancellation is checked before each bonus, so a cancel leaves the remaining bonuses
        /// uncollected. A null response skips both the removal and the follow-up for that bonus.
        /// </summary>
        private async Task CollectSkuBonuses(List<UserBonus> bonuses, CancellationToken cancellationToken, Func<CollectUserBonusResponse, CancellationToken, Task> additionalAction = null)
        {
            foreach (var bonus in bonuses)
            {
                if (cancellationToken.IsCancellationRequested) break;
                
                var collectedBonus = await CollectSingleBonus(bonus);
                if (collectedBonus != null)
                {
                    _userBonusService.RemoveBonus(collectedBonus.BonusType, collectedBonus.BonusId);
                    // The returned task is awaited, so follow-ups run in order and their
                    // exceptions are observed here.
                    if (additionalAction != null) await additionalAction(collectedBonus, cancellationToken);
                }
            }
        }

        /// <summary>
        /// A null bonus yields a completed task with a null response. Otherwise the Collect call
        /// runs under the ReturnOnRecoverableException strategy, and callers treat a null response
        /// as not collected.
        /// </summary>
        private Task<CollectUserBonusResponse> CollectSingleBonus(UserBonus bonus)
        {
            if (bonus == null)
            {
                return Task.FromResult<CollectUserBonusResponse>(null);
            }
            
            return Exec.AsyncBlock(() => _userBonusService.Collect(bonus.BonusId, bonus.BonusType, bonus.ReceivedFromNewBonusFrontend))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                .Build();
        }

        /// <summary>
        /// Publishes the collect response synchronously and returns a completed task; the token is
        /// not used.
        /// </summary>
        private Task PublishCollectedBonusEvent(CollectUserBonusResponse collectedBonus, CancellationToken cancellationToken)
        {
            _eventBusService.Publish(BonusCollectedChannel, BonusCollectedTopic, collectedBonus);
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reloads active boosters only when the response holds a LevelBoom, FreeBonusGame or
        /// MegaBonanza unit; the returned task is awaited by CollectSkuBonuses.
        /// </summary>
        private Task CollectBoosters(CollectUserBonusResponse collectedBonus, CancellationToken cancellationToken)
        {
            if (collectedBonus.SkuUnitResults.Any(sku => sku.SkuUnit.skuId == SkuId.LevelBoom ||
                                                         sku.SkuUnit.skuId == SkuId.FreeBonusGame ||
                                                         sku.SkuUnit.skuId == SkuId.MegaBonanza))
            {
                return _boostersService.GetActiveBoosters(cancellationToken);
            }

            return Task.CompletedTask;
        }
    }
}
