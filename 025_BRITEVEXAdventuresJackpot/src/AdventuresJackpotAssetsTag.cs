/*
 * Holds the string tags passed to the remote assets handler to request each jackpot screen's
 * resources; the controllers here request RewardPopup and JackpotWinPopup.
 */
namespace BRITEVEX.AdventuresJackpot
{
    public static class AdventuresJackpotAssetsTag
    {
        public const string All = "adventures_jackpot_all";
        public const string MiniGame = "adventures_jackpot_minigame";
        public const string RewardPopup = "adventures_jackpot_reward_popup";
        public const string JackpotPopup = "adventures_jackpot_popup";
        public const string JackpotWinPopup = "adventures_jackpot_win_popup";
        public const string JackpotPanel = "adventures_jackpot_panel";
    }
}
