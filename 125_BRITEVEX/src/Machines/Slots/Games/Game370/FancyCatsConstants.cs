/*
 * Collects fixed values for one slot game: jackpot ids and reset amounts, symbol ids, timing and
 * count constants, render-target and state names, text field ids, sound keys and popup resource
 * paths. There is no behaviour here, and every member is static or const, so other code reads the
 * values straight from the class without making an instance.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Game370
{
    class FancyCatsConstants
    {

        /// <summary>
        /// Holds the same two values as MajorJackpotId (0) and GrandJackpotId (1) further down.
        /// </summary>
        public static readonly int[] JackpotIds = { 0, 1 };
        /// <summary>
        /// The single entry equals ScatterIconId (13), so changing one without the other makes them
        /// disagree.
        /// </summary>
        public static readonly int[] HandsScatterIndex = { 13 };
        /// <summary>
        /// Has two entries, the same length as JackpotIds.
        /// </summary>
        public static readonly int[]
            JackpotResetedValues = { 10000, 20000 };
        /// <summary>
        /// readonly fixes only the list reference. The five entries can still be overwritten by any
        /// caller, and because the list is static, a change is seen by every reader.
        /// </summary>
        public readonly static List<float> ReelsHeightOffset = new List<float>(5) { 0, 0, 0, 0, 0 };

        public const int ShortReel = 2;
        public const int ShortAnticipator = 1;
        public const int BigAnticipator = 0;
        public const int WildBlinkIterations = 3;
        public const int FluffyIconId = 1;
        public const int MysteryCashSymbolMiniGameId = 12;
        public const int ScatterIconId = 13;
        public const int TotalWinUpdateDelay = 1000;
        public const int SkipCoins = 3;
        public const int MajorJackpotId = 0;
        public const int GrandJackpotId = 1;
        public const int JackpotAnimationDuration = 1800;
        public const string UpReelsCaptionId = "cover_states";
        public const string WinRenderText = "winRender";
        public const string UpStateBtnRenderTargetId = "upRender";
        public const string WinRenderText1 = "win1Render";
        public const string JackpotState = "jackpot";
        public const string MajorJackpot = "Major";
        public const string GrandJackpot = "Grand";

        public const string PickerMiniGameName = "Scatter Mini Game Name";
        public const string WinOneState = "win1";
        public const string WinZeroState = "win0";
        /// <summary>
        /// The four total-win text ids do not follow their numeric suffixes in name order: suffix 0
        /// is MultiplierTextLose, 1 CoinsTextWin, 2 MultiplierTextWin and 3 CoinsTextLose.
        /// </summary>
        public const string MultiplierTextLose = "txt_totalWin0";
        public const string  CoinsTextWin = "txt_totalWin1";
        public const string  MultiplierTextWin = "txt_totalWin2";
        public const string  CoinsTextLose = "txt_totalWin3";

        /* Sounds */
        public const string SoundPawBonus = "sound_paw_bonus";
        public const string SoundBlink = "sound_blink";
        public const string SoundMultiplier = "sound_multiplier";
        public const string SoundWinCoins = "sound_wincoins";

        /* AnimationIds */
        public const string MysteryMiniGameId = "Mystery Symbol MiniGame WinAmount";

        /* Popup Paths */
        public const string ReelsJackpotMajorWinPopupPath = "slot/popups/jackpotWin/major.object";
        public const string ReelsJackpotGrandWinPopupPath = "slot/popups/jackpotWin/grand.object";
    }
}
