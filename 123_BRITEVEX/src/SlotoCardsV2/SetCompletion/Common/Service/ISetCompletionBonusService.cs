/*
 * Handles set completion bonuses keyed by album id, set id and iteration: it lists all bonuses,
 * looks up an id, checks presence, refreshes when missing and reads SKU units. It can collect one
 * set completion or a batch. The batch path has its own bool verification that takes the same
 * array as the batch collect.
 */
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service
{
    internal interface ISetCompletionBonusService
    {
        SlotoCardsSetCompletionBonus[] GetSetCompletionBonuses();

        string GetSetCompletionBonusId(int albumId, int setId, int iteration);

        bool HasBonus(int albumId, int setId, int iteration);

        Task<bool> RefreshIfMissing(int albumId, int setId, int iteration);

        SkuModel[] GetBonusSkuUnits(int albumId, int setId, int iteration);

        Task<Monosyne.Unit> CollectSetCompletionBonus(SetCompletionInfo setCompletion);

        Task<CollectUserBonusResponse[]> BatchCollectCompletionBonuses(SetCompletionInfo[] setCompletionInfos);
        bool VerifyBatchCollectCompletionBonuses(SetCompletionInfo[] setCompletionInfos);
    }
}
