/*
 * Reads the reward stored for the current bingo board, splits its bonuses into regular, special
 * and full-card groups and sums their value for display. It also collects every bonus one at a
 * time through the user bonus service. After all collects finish, the service is refreshed and the
 * coin amounts from the responses are added to the real balance, unless Dispose has already
 * cancelled the shared token. Each collect runs inside a retry strategy that is handed the same
 * dispose token.
 */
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
using BRITEVEX.Bonuses.API.Models.SlotoCardsBingo;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Storage;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor
{
    public class BingoCollectRewardInteractor : IBingoCollectRewardInteractor
    {
        private readonly IBingoStorage _bingoStorage;
        private readonly IBingoRewardStorage _bingoRewardStorage;
        private readonly IUserBonusService _userBonusService;
        private readonly IBalance _balance;
        private readonly IExecutionStrategies _executionStrategies;
        /// <summary>
        /// Cancelled and disposed by Dispose; CollectAllBonuses checks it after its awaits so that
        /// a disposed interactor leaves the balance alone.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;

        public BingoCollectRewardInteractor(IBingoStorage bingoStorage, 
                                            IBingoRewardStorage bingoRewardStorage, 
                                            IUserBonusService userBonusService, 
                                            IBalance balance,
                                            IExecutionStrategies executionStrategies)
        {
            // The token is captured once here because reading Token from a disposed
            // CancellationTokenSource throws ObjectDisposedException, so DisposeToken stays
            // readable after Dispose.
            _cancellationTokenSource = new CancellationTokenSource();
            DisposeToken = _cancellationTokenSource.Token;
            _bingoStorage = bingoStorage;
            _bingoRewardStorage = bingoRewardStorage;
            _userBonusService = userBonusService;
            _balance = balance;
            _executionStrategies = executionStrategies;
        }

        public void Dispose()
        {
            // Cancel comes before Dispose so that work already holding the token, and the check in
            // CollectAllBonuses, see the cancellation.
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
        }

        private CancellationToken DisposeToken { get; }

        public BingoBoardState Board => _bingoStorage.CurrentBoard;

        /// <summary>
        /// FULL is excluded from both lists, so the full-card bonus counts only once, as FullBonus.
        /// These filters assume every stored bonus has card bingo bonus info.
        /// </summary>
        public IReadOnlyCollection<SlotoCardsBingoUserBonus> SpecialBonuses =>
            _bingoRewardStorage.Reward.Bonuses.Where
                    (ub => ub.Bonus.GetBonusInfo<SlotoCardsBingoBonusInfo>().combination.isSpecial
                           && ub.Bonus.GetBonusInfo<SlotoCardsBingoBonusInfo>().combination.type != "FULL").ToArray();
        /// <summary>
        /// Bonuses that are neither special nor FULL; for example, with bonuses of types A
        /// (regular), B (special) and FULL, only A lands here.
        /// </summary>
        public IReadOnlyCollection<SlotoCardsBingoUserBonus> RegularBonuses =>
            _bingoRewardStorage.Reward.Bonuses.Where
                    (ub => !ub.Bonus.GetBonusInfo<SlotoCardsBingoBonusInfo>().combination.isSpecial
                           && ub.Bonus.GetBonusInfo<SlotoCardsBingoBonusInfo>().combination.type != "FULL").ToArray();
        
        /// <summary>
        /// Returns the first FULL bonus, or null when there is none; any further FULL entries are
        /// ignored here but are still counted by RewardValue and collected.
        /// </summary>
        public SlotoCardsBingoUserBonus FullBonus =>
            _bingoRewardStorage.Reward.Bonuses.FirstOrDefault(ub =>
                    ub.Bonus.GetBonusInfo<SlotoCardsBingoBonusInfo>().combination.type == "FULL");

        /// <summary>
        /// Sums every stored bonus, FULL included, then narrows to float; for example 1500 + 2500 +
        /// 10000 gives 14000.
        /// </summary>
        public float RewardValue => (float) _bingoRewardStorage.Reward.Bonuses.Sum(b => b.Bonus.GetBonusValue());

        /// <summary>
        /// Collects run sequentially, each awaited before the next; an exception from any collect
        /// propagates out and skips both the refresh and the balance update.
        /// </summary>
        public async Task<bool> CollectAllBonuses()
        {
            var results = new List<CollectUserBonusResponse>();
            foreach (var b in _bingoRewardStorage.Reward.Bonuses)
            {
                var result = await CollectBonus(b);
                results.Add(result);
            }

            await _userBonusService.Refresh();
            // When disposal happened during the collects this returns false and the balance is not
            // touched.
            return _cancellationTokenSource.IsCancellationRequested ? false : UpdateBalance(results.ToArray());
        }

        private bool UpdateBalance(CollectUserBonusResponse[] response)
        {
            // For example, responses worth 1000 and 250 coins give 1250, which is added to the
            // current real balance.
            double bal = response.Sum(b => b.GetCoinRewardAmount());
            _balance.SetRealBalanceSilent(_balance.RealBalance + bal);
            _balance.UpdateBalance();

            return true;
        }

        /// <summary>
        /// The handler rethrows, so a failure that the retry strategy does not absorb reaches
        /// CollectAllBonuses as an exception.
        /// </summary>
        private Task<CollectUserBonusResponse> CollectBonus(SlotoCardsBingoUserBonus bonus) => 
                Exec.AsyncBlock(() => _userBonusService.Collect(bonus.Bonus.BonusId, BonusTypeId.BingoCards))
                    .With(f => _executionStrategies.RetryOnException<CollectUserBonusResponse, Exception>(f, ex => { throw ex; }, null, DisposeToken, 1))
                    .Build();
    }
}
