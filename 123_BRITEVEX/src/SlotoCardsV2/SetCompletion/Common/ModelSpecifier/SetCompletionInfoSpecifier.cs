/*
 * Chooses how a completed set's rewards are presented: ExtraRewards when the set carries at least
 * one extra-reward SKU, otherwise CoinsOnly.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.ModelSpecifier
{
    using BRITEVEX.SkuHandler.API.Model;
    using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
    using XLog;

    internal class SetCompletionInfoSpecifier : ISetCompletionInfoSpecifier
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SetCompletionInfoSpecifier");

        public SetCompletedRewardsType GetRewardsType(SetCompletionInfo completedSet)
        {
            // A null set logs a warning and falls back to CoinsOnly instead of throwing.
            if (completedSet == null)
            {
                Log.Warn("Missing SetCompletionInfo.");
                return SetCompletedRewardsType.CoinsOnly;
            }

            SkuModel[] completedSetExtraRewards = completedSet?.ExtraRewards;

            // For example, null ExtraRewards and an empty array both log at info level and return
            // CoinsOnly, while a single SKU entry is enough for ExtraRewards.
            if (completedSetExtraRewards == null || completedSetExtraRewards.Length == 0)
            {
                Log.Info("Missing extra rewards.");
                return SetCompletedRewardsType.CoinsOnly;
            }

            return SetCompletedRewardsType.ExtraRewards;
        }
    }
}
