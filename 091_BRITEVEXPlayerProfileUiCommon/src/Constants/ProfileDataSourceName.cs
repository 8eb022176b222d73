/*
 * Central set of string keys naming profile data sources, covering picks, boosters, merits,
 * trophies, machine badges, clan and profile services, bonuses, coupons, promo codes and the
 * payment page. Each is a const, so its value is copied into every calling assembly at compile
 * time, and changing one means rebuilding those callers too.
 */
namespace BRITEVEX.PlayerProfile.UiCommon.Constants
{
    /// <summary>
    /// PlayerProfilePageData.GetData matches keys as exact, case-sensitive strings, so a value here
    /// finds data only if it equals a DTO's source string character for character.
    /// </summary>
    public class ProfileDataSourceName
    {
        public const string SnakesAndLadders = "snakes-and-ladders";
        public const string HiddenObjectsService = "hidden-objects-service";
        public const string BlastExtraPicks = "blast-extra-picks";
        public const string DoorsExtraPicks = "doors-extra-picks";
        public const string StarterKit = "starter-kit";
        public const string HiddenObjectTimeBooster = "ho-extra-time-boosters";
        public const string SlotoBucks = "sloto-bucks-stash";
        public const string MeritsFull = "merits-full";
        public const string MeritsShort = "merits-short";
        public const string TrophiesFull = "trophies-full";
        public const string TrophiesShort = "trophies-short";

        public const string PlayerProfileMachineCount = "player-profile-machine-count";
        public const string PlayerProfileBadgeMachine = "player-profile-badge-machine";

        public const string ClanInfo = "clans-service";
        public const string PlayerProfileInfo = "profile-service";

        public const string BonusFrontendFull = "bonus-frontend-full";
        public const string BonusFrontendSupportedStage = "bonus-frontend-supported-stage";
        public const string CouponsUserStatsFull = "coupons-user-stats-full";
        public const string CouponsFull = "coupons-full";
        public const string MysteryBonusFull = "mystery-bonus-full";
        public const string PromoCodesFull = "promocode-full";
        public const string PaymentPageExtendGifts = "payment-page-template";
    }
}
