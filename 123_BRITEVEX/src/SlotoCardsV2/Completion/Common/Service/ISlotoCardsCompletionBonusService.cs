/*
 * Gives generic access to completion bonuses of any type derived from the completion bonus base
 * type, selected by a bonus type id. Most members also take a caller filter over that type. The
 * lookups (bonus list, bonus id, presence check, SKU units) are synchronous. Refreshing and every
 * collect call are asynchronous and take an album id. Collection can go by filter, by a known
 * bonus id, or as a batch of ids.
 */
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoCardsV2.Completion.Common.Service
{
    internal interface ISlotoCardsCompletionBonusService
    {
        TBonusInfoType[] GetCompletionBonuses<TBonusInfoType>(BonusTypeId bonusTypeId)
            where TBonusInfoType : SlotoCardsCompletionBonus;

        string GetCompletionBonusId<TBonusInfoType>(BonusTypeId bonusTypeId, System.Func<TBonusInfoType, bool> bonusFilter)
            where TBonusInfoType : SlotoCardsCompletionBonus;

        bool HasBonus<TBonusInfoType>(BonusTypeId bonusTypeId, System.Func<TBonusInfoType, bool> bonusFilter)
            where TBonusInfoType : SlotoCardsCompletionBonus;

        Task<bool> RefreshIfMissing<TBonusInfoType>(int albumId, BonusTypeId bonusTypeId, System.Func<TBonusInfoType, bool> bonusFilter)
           where TBonusInfoType : SlotoCardsCompletionBonus;

        SkuModel[] GetBonusSkuUnits<TBonusInfoType>(int albumId, BonusTypeId bonusTypeId, System.Func<TBonusInfoType, bool> bonusFilter)
            where TBonusInfoType : SlotoCardsCompletionBonus;

        /// <summary>
        /// The caller passes errorMessage together with the predicate that picks the bonus to
        /// collect.
        /// </summary>
        Task<Monosyne.Unit> CollectCompletionBonus<TBonusInfoType>(int albumId, BonusTypeId bonusTypeId, System.Func<TBonusInfoType, bool> predicate, string errorMessage)
            where TBonusInfoType : SlotoCardsCompletionBonus;

        Task<Monosyne.Unit> CollectCompletionBonusById(int albumId, string completionBonusId, BonusTypeId bonusTypeId, string bonusMissingInfo);

        /// <summary>
        /// Takes bonus ids rather than a filter or bonus type id, and returns an array of collect
        /// responses for the batch.
        /// </summary>
        Task<CollectUserBonusResponse[]> BatchCollectCompletionBonuses(int albumId, string[] bonusesIds);
    }
}
