/*
 * Chooses the rewards type, coins only or extra rewards, for a given completed set.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.ModelSpecifier
{
    internal interface ISetCompletionInfoSpecifier
    {
        SetCompletedRewardsType GetRewardsType(SetCompletionInfo completedSet);
    }
}
