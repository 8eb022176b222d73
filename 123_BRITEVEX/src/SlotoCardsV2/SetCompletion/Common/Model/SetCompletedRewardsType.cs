/*
 * Two reward kinds for a completed set: coins only, or extra rewards.
 */
using Newtonsoft.Json;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model
{
    internal enum SetCompletedRewardsType
    {
        CoinsOnly,
        ExtraRewards
    }
}
