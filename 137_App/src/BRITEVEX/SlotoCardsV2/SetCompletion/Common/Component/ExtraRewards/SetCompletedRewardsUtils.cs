namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Component.ExtraRewards
{
    /// <summary>
    /// Helpers for a completed set's extra rewards, imported statically by SetCompletedExtraRewards (which calls none
    /// of them yet).
    /// </summary>
    internal static class SetCompletedRewardsUtils
    {
    }
}
