/*
 * Keeps shared string state keys for showing and hiding the multi, super and inner circle coin
 * grab visuals and the welcome popup, plus a table of board cells for each game field id.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game520.Slot
{
    public class GrandSumoConstants
    {
        public const string ShowMultiCoinGrab = "show_multi";
        public const string HideMultiCoinGrab = "hide_multi";

        public const string ShowSuperMultiCoinGrab = "show_super";
        public const string HideSuperMultiCoinGrab = "hide_super";

        public const string ShowInnerCircleMultiCoinGrab = "show_ic";
        public const string HideInnerCircleMultiCoinGrab = "hide_ic";

        public const string GoinGrabWelcomePopupShowAll = "show_all";
        public const string GoinGrabWelcomePopupHideAll = "hide_all";

        /// <summary>
        /// Read as a grid ten cells wide, each field is a 5 by 3 block: field 2 is 5–9, 15–19 and
        /// 25–29, and field 4 is 35–39, 45–49 and 55–59. Fields 5 to 8 repeat the cells of fields 1
        /// to 4.
        /// </summary>
        public static readonly Dictionary<int, int[]> PositionsByGameFieldId = new Dictionary<int, int[]>
        {
            { 1, new []{0,  1,  2,  3,  4,  10, 11, 12, 13, 14, 20, 21, 22, 23, 24}},
            { 2, new []{5,  6,  7,  8,  9, 15, 16, 17, 18, 19, 25, 26, 27, 28, 29}},
            { 3, new []{30, 31, 32, 33, 34, 40, 41, 42, 43, 44, 50, 51, 52, 53, 54}},
            { 4, new []{35, 36, 37, 38, 39, 45, 46, 47, 48, 49, 55, 56, 57, 58, 59}},
            { 5, new []{0,  1,  2,  3,  4,  10, 11, 12, 13, 14, 20, 21, 22, 23, 24}},
            { 6, new []{5,  6,  7,  8,  9, 15, 16, 17, 18, 19, 25, 26, 27, 28, 29}},
            { 7, new []{30, 31, 32, 33, 34, 40, 41, 42, 43, 44, 50, 51, 52, 53, 54}},
            { 8, new []{35, 36, 37, 38, 39, 45, 46, 47, 48, 49, 55, 56, 57, 58, 59}}
        };
    }
}
