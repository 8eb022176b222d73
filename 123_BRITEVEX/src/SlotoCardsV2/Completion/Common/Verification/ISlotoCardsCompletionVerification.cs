/*
 * Three bool checks on bonus rewards: restrictions and support for an album id, and enablement
 * with no argument.
 */
namespace BRITEVEX.SlotoCardsV2.Completion.Common.Verification
{
    internal interface ISlotoCardsCompletionVerification
    {
        bool VerifyBonusRestrictions(int albumId);
        bool IsRewardWithBonusesEnabled();
        bool IsRewardWithBonusesSupported(int albumId);
    }
}
