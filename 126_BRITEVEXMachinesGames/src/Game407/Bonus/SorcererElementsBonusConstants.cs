/*
 * Holds the fixed identifiers for the Sorcerer Elements bonus. SorcererElementsBonusScenario uses
 * the two room numbers as keys for choosing a bonus scenario. The remaining string ids, choice ids
 * and the timing value are plain constants, and no code in these files reads them.
 */
namespace BRITEVEX.Machines.Games.Game407.Bonus
{
    public class SorcererElementsBonusConstants
    {
        /// <summary>
        /// Key under which SorcererElementsBonusScenario registers the free-spins field selection
        /// scenario.
        /// </summary>
        public const int SorcererElementsRoomNumber = 16;

        /// <summary>
        /// Key for the emperor bonus scenario, which is registered next to room 16 in the same
        /// switcher.
        /// </summary>
        public const int SorcererElementsEmperorRoomNumber = 0;
        public const int SorcererElementsEmperorBonusId = 1;

        public const string InstantWin = "instant_win";
        public const string Click = "click";
        public const string MysteryWinId = "mystery_win";
        public const string CharacterId = "character";
        public const string RenderTargetWinId = "RT_win";

        public const string ItemIntroId = "item_intro";

        public const int InstantWinChooseId = 0;
        public const int MysteryWinChooseId = 1;

        public const int IncreaseTotalWinTime = 2800;

        public const string RenderTargetCoinsId = "RT_coins";

        public const string WinTextId = "txt_win";
        public const string MinWinTextId = "txt_minWin";
        public const string MaxWinTextId = "txt_maxWin";
        public const string TimerSound = "timer_sound";
    }
}
