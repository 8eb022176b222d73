using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common;
using SF.Common.Linq;
using SF.Common.Utils;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.RaldaLin;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.RaldaLin.Bingo.Common.Model;
using BRITEVEX.RaldaLin.Bingo.Common.Storage;
using BRITEVEX.RaldaLin.Bingo.Completion.Model;
using BRITEVEX.RaldaLin.Bingo.Completion.Storage;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.RaldaLin.Bingo.Completion.Interactor
{
    /// <summary>
    /// Collects every bonus of the stored reward and credits the coins to the balance.
    /// </summary>
    public class BingoCollectRewardInteractor : IBingoCollectRewardInteractor
    {
        private readonly IBingoStorage _bingoStorage;
        private readonly IBingoRewardStorage _bingoRewardStorage;
        private readonly IUserBonusService _userBonusService;
        private readonly IBalance _balance;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly CancellationTokenSource _cancellationTokenSource;

        public BingoCollectRewardInteractor(IBingoStorage bingoStorage, 
                                            IBingoRewardStorage bingoRewardStorage, 
                                            IUserBonusService userBonusService, 
                                            IBalance balance,
                                            IExecutionStrategies executionStrategies)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _bingoStorage = bingoStorage;
            _bingoRewardStorage = bingoRewardStorage;
            _userBonusService = userBonusService;
            _balance = balance;
            _executionStrategies = executionStrategies;
        }

        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
        }

        private CancellationToken DisposeToken => _cancellationTokenSource.Token;

        public BingoBoardState Board => _bingoStorage.CurrentBoard;

        /// <summary>
        /// FULL is excluded from both lists, so the full-card bonus counts only once, as FullBonus.
        /// These filters assume every stored bonus has RaldaLin bonus info.
        /// </summary>
        public IReadOnlyCollection<RaldaLinUserBonus> SpecialBonuses =>
            _bingoRewardStorage.Reward.Bonuses.Where
                    (ub => ub.Bonus.GetBonusInfo<RaldaLinBonusInfo>().combination.isSpecial
                           && ub.Bonus.GetBonusInfo<RaldaLinBonusInfo>().combination.type != "FULL").ToArray();
        public IReadOnlyCollection<RaldaLinUserBonus> RegularBonuses =>
            _bingoRewardStorage.Reward.Bonuses.Where
                    (ub => !ub.Bonus.GetBonusInfo<RaldaLinBonusInfo>().combination.isSpecial
                           && ub.Bonus.GetBonusInfo<RaldaLinBonusInfo>().combination.type != "FULL").ToArray();
        
        /// <summary>
        /// Null when no FULL combination was earned; the animator then skips the full item.
        /// </summary>
        public RaldaLinUserBonus FullBonus =>
            _bingoRewardStorage.Reward.Bonuses.FirstOrDefault(ub =>
                    ub.Bonus.GetBonusInfo<RaldaLinBonusInfo>().combination.type == "FULL");

        public float RewardValue => (float) _bingoRewardStorage.Reward.Bonuses.Sum(b => b.Bonus.GetBonusValue());

        /// <summary>
        /// Bonuses are collected one at a time, in stored order. One failure ends the whole call,
        /// and bonuses already collected stay collected with no balance update.
        /// </summary>
        public async Task<bool> CollectAllBonuses()
        {
            var results = new List<CollectUserBonusResponse>();
            foreach (var b in _bingoRewardStorage.Reward.Bonuses)
            {
                var result = await CollectBonus(b);
                results.Add(result);
            }

            // The refresh runs before the cancellation check, so service state is updated even
            // when the balance is not.
            await _userBonusService.Refresh();
            // A disposed interactor returns false and leaves the balance as it is.
            return DisposeToken.IsCancellationRequested ? false : UpdateBalance(results.ToArray());
        }

        private bool UpdateBalance(CollectUserBonusResponse[] response)
        {
            // The credit comes from the collect responses, not from the displayed bonus values.
            double bal = response.Sum(b => b.GetCoinRewardAmount());
            // Silent set and then one explicit update, so there is a single balance refresh after
            // the total is added.
            _balance.SetRealBalanceSilent(_balance.RealBalance + bal);
            _balance.UpdateBalance();

            return true;
        }

        private Task<CollectUserBonusResponse> CollectBonus(RaldaLinUserBonus bonus) => 
                Exec.AsyncBlock(() => _userBonusService.Collect(bonus.Bonus.BonusId, BonusTypeId.RaldaLin))
                    .With(f => _executionStrategies.RetryOnException<CollectUserBonusResponse, Exception>(f, ex => { throw ex; }, null, DisposeToken, 1))
                    .Build();
    }
}
