/*
 * Asset tag strings for Casino Guard content. All seven values begin with casino_guard, and being
 * consts they are compiled into each caller, so callers in other assemblies see a change only
 * after rebuilding.
 */
namespace BRITEVEX.CasinoGuard
{
    public static class CasinoGuardAssetTags
    {
        public const string CasinoGuardAssetTag = "casino_guard";
        public const string InfoPopupTag = "casino_guard_info_popup";
        public const string ChallengePopupAssetTag = "casino_guard_challenge";
        public const string RaidAlertAssetTag = "casino_guard_raid_alert";
        public const string RaidAssetTag = "casino_guard_raid";
        public const string RaidUpdateTag = "casino_guard_raids_update";
        public const string DeluxeOfferTag = "casino_guard_deluxe_offer";
    }
}
