/*
 * Builds the current board's reward from the user bonus service. After a refresh, it keeps the
 * card bingo bonuses for this board whose combination appears in the board's completion. It
 * accepts the result only when every completed combination has a matching bonus. LoadBonuses tries
 * once, waits ReloadBonusesTimeout milliseconds (cut short by Dispose), and tries again. It then
 * stores in reward storage whatever the second attempt yields, which may be null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using SF.Common.Linq;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SlotoCardsBingo;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Storage;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor
{
    public class BingoRewardInteractor : IBingoRewardInteractor
    {
        /// <summary>
        /// Delay in milliseconds, 10 seconds, between the first and second load attempts.
        /// </summary>
        public const int ReloadBonusesTimeout = 10_000;

        private readonly IBingoStorage _bingoStorage;
        private readonly IBingoRewardStorageMutator _bingoRewardStorage;
        private readonly IUserBonusService _userBonusService;
        private readonly CancellationTokenSource _cancellationTokenSource;

        public BingoRewardInteractor(IBingoStorage bingoStorage,
                                     IBingoRewardStorageMutator bingoRewardStorage, 
                                     IUserBonusService userBonusService)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            _bingoRewardStorage = bingoRewardStorage;
            _bingoStorage = bingoStorage;
            _userBonusService = userBonusService;
        }

        public void Dispose()
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
        }

        public string BoardId =>
            _bingoStorage.CurrentBoard.BoardId;

        public BingoBoardReward Reward =>
            _bingoRewardStorage.Reward;

        private CancellationToken DisposeToken =>
            _cancellationTokenSource.Token;

        public double SpecialPrize =>
            _bingoStorage.CurrentBoard.SpecialPrize;

        /// <summary>
        /// Example: the completion holds combinations A and B but the service has only A's bonus,
        /// so the first try gives null. After 10 seconds it tries again, and if B is still missing,
        /// null is stored and returned. Dispose during the wait makes Task.Delay throw, so nothing
        /// is stored.
        /// </summary>
        public async Task<BingoBoardReward> LoadBonuses()
        {
            var bonuses = await TryGetReward();
            if (bonuses != null)
            {
                _bingoRewardStorage.SetReward(bonuses);
                return bonuses;
            }

            await Task.Delay(ReloadBonusesTimeout, DisposeToken);
            bonuses = await TryGetReward();
            _bingoRewardStorage.SetReward(bonuses);

            return bonuses;
        }

        private async Task<BingoBoardReward> TryGetReward()
        {
            // The refresh is awaited before reading, so the attempt after the delay sees the data
            // as refreshed then rather than the first attempt's data.
            await _userBonusService.Refresh();

            var reward = GetCurrentReward();
            return AreAllBonusesLoaded(_bingoStorage.CurrentBoardCompletion, reward) ? reward : null;
        }

        private BingoBoardReward GetCurrentReward()
        {
            // The null check on the bonus info runs first, so card bingo bonuses without that info
            // are dropped before boardId or combination is read.
            var completion = _bingoStorage.CurrentBoardCompletion;
            // Keeps only card bingo bonuses for this board whose combination appears in the
            // completion.
            return new BingoBoardReward
            (
                _userBonusService.GetBonusesInfo(BonusTypeId.BingoCards)
                    .Where
                    (
                        ub => ub.GetBonusInfo<SlotoCardsBingoBonusInfo>() != null
                              && ub.GetBonusInfo<SlotoCardsBingoBonusInfo>().boardId == BoardId &&
                              completion.Combinations.Any(c => c.CombinationId == ub
                                                                   .GetBonusInfo<SlotoCardsBingoBonusInfo>().combination
                                                                   .combinationId)
                    )
                    .Select(ub => new SlotoCardsBingoUserBonus(ub))
                    .ToList()
            );
        }

        /// <summary>
        /// True when each completed combination has at least one matching bonus; extra bonuses do
        /// not matter, and an empty completion passes because All over no items is true.
        /// </summary>
        private static bool AreAllBonusesLoaded(BingoBoardCompletion completion, BingoBoardReward reward) =>
            completion.Combinations.All(c => reward.Bonuses
                                                .Any(r => r.Bonus.GetBonusInfo<SlotoCardsBingoBonusInfo>()
                                                              .combination.combinationId == c.CombinationId));
    }
}
