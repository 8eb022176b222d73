/*
 * Tag strings for groups of saga jackpot assets: one for all of them, and one each for the
 * mini-game, reward popup, jackpot popup, win popup, panel and error popup. Every value starts
 * with saga_jackpot_.
 */
namespace BRITEVEX.SagaJackpot
{
    public static class SagaJackpotAssetsTag
    {
        public const string All = "saga_jackpot_all";
        public const string MiniGame = "saga_jackpot_minigame";
        public const string RewardPopup = "saga_jackpot_reward_popup";
        public const string JackpotPopup = "saga_jackpot_popup";
        public const string JackpotWinPopup = "saga_jackpot_win_popup";
        public const string JackpotPanel = "saga_jackpot_panel";
        public const string JackpotErrorPopup = "saga_jackpot_error_popup";
    }
}
