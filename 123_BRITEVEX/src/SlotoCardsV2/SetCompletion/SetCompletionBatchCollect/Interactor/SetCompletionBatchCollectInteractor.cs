/*
 * Sits between the batch-collect presenter and the set completion bonus service. Verification and
 * the batch collect call are passed straight through to the service. Summing coins and checking
 * responses are done here, on the array the collect call returns. VerifyCollectResponses turns a
 * short response array into an exception, which the presenter's error path then handles.
 */
using JetBrains.Annotations;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Interactor
{
    internal class SetCompletionBatchCollectInteractor : ISetCompletionBatchCollectInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionBatchCollectInteractor));

        [NotNull] private readonly ISlotoCardsCompletionVerification _completionVerification;
        [NotNull] private readonly ISetCompletionBonusService _setCompletionBonusService;

        public SetCompletionBatchCollectInteractor(
            [NotNull] ISlotoCardsCompletionVerification completionVerification,
            [NotNull] ISetCompletionBonusService setCompletionBonusService)
        {
            _completionVerification = completionVerification;
            _setCompletionBonusService = setCompletionBonusService;
        }

        public bool VerifySetCompletions(SetCompletionInfo[] setCompletionInfos)
        {
            return _setCompletionBonusService.VerifyBatchCollectCompletionBonuses(setCompletionInfos);
        }

        public Task<CollectUserBonusResponse[]> BatchCollectRewards(SetCompletionInfo[] setCompletionInfos)
        {
            return _setCompletionBonusService.BatchCollectCompletionBonuses(setCompletionInfos);
        }

        /// <summary>
        /// Adds up GetCoinRewardAmount across all responses; a null or empty array gives 0. For
        /// example, responses worth 100 and 250 coins give 350.
        /// </summary>
        public double GetTotalCollectedCoins(CollectUserBonusResponse[] collectResponses)
        {
            if (collectResponses == null || collectResponses.Length == 0)
            {
               return 0;
            }

            return collectResponses.Select(x => x.GetCoinRewardAmount()).Sum();
        }

        /// <summary>
        /// A null response array returns without throwing. Only the count is compared: if there are
        /// as many responses as sets, or more, nothing is thrown, even when the bonus ids differ.
        /// </summary>
        public void VerifyCollectResponses(CollectUserBonusResponse[] collectResponses, SetCompletionInfo[] setCompletionInfos)
        {
            if (collectResponses == null)
            {
                return;
            }

            if (collectResponses.Length < setCompletionInfos.Length)
            {
                // Collects the ExtraRewardsBonusId of each set that has no response with a
                // matching BonusId. For example, sets a, b and c with responses for a and c give
                // ["b"], and the message "The collecting b bonuses failed."
                var failedBonuses = setCompletionInfos.Where(x => !collectResponses.Any(y => y.BonusId == x.ExtraRewardsBonusId))
                                                      .Select(x => x.ExtraRewardsBonusId)
                                                      .ToArray();

                string failedbonusIds = String.Join(",", failedBonuses);
                throw new Exception($"The collecting {failedbonusIds} bonuses failed.");
            }
        }
    }
}
