/*
 * Remote asset tag strings for jackpot screens. All eight values are distinct; most start with a
 * jackpot or super jackpot prefix, while the two cash link tags do not.
 */
namespace BRITEVEX.Jackpot {
    public static class JackpotRemoteAssetsTag {
        public const string Common = "jackpot_common";
        public const string CashLinkSelection = "cashlink_selection";
        public const string CashLinkAnnouncement = "cashlink_announcement";
        public const string JackpotAnnouncement = "jackpot_announcement";
        public const string LevelUp = "jackpot_level_up";
        public const string Intro = "jackpot_intro";
        public const string SuperJackpotPanel = "super_jackpot_panel";
        public const string SuperJackpotEligibility = "super_jackpot_eligibility";
    }
}
