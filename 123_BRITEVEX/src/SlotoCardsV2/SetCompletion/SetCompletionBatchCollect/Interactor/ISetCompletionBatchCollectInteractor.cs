/*
 * Batch collection of set completion rewards: it verifies the sets, collects them into an array of
 * collect responses, totals the coins from those responses as a double, and verifies the responses
 * against the sets.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Interactor
{
    internal interface ISetCompletionBatchCollectInteractor
    {
        bool VerifySetCompletions(SetCompletionInfo[] setCompletionInfos);

        Task<CollectUserBonusResponse[]> BatchCollectRewards(SetCompletionInfo[] setCompletionInfos);

        double GetTotalCollectedCoins(CollectUserBonusResponse[] collectResponses);

        void VerifyCollectResponses(CollectUserBonusResponse[] collectResponses, SetCompletionInfo[] setCompletionInfos);
    }
}
