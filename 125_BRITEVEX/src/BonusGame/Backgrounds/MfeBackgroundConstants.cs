/*
 * Names the background ids and two ready-made background descriptions that bonus game
 * configurations can report: None turns MFE backgrounds off, and Standard asks for the start, main
 * and end images.
 */
using System.Collections.Generic;

namespace BRITEVEX.BonusGame.Backgrounds
{
    public class MfeBackgroundConstants
    {
        public const string StartBg = "start_bg";
        public const string EndBg = "end_bg";
        public const string MainBg = "main_bg";

        public const string HideState = "hide";

        public static MfeBackgroundDto None = new MfeBackgroundDto(false, new List<string>());

        public static MfeBackgroundDto Standard = new MfeBackgroundDto(true, new List<string>(){ StartBg, MainBg, EndBg});
    }
}
