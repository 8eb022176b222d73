// Stand-in for the app's text resources (BRITEVEX.TextResources.AppResources), continued: the adventure's texts
// (125/Adventures), written from what its views format into them.
namespace BRITEVEX.TextResources
{
    public static partial class AppResources
    {
        public static string Adventures_Booster_MEGA_BONANZA => "MEGA BONANZA";
        public static string Adventures_Booster_LEVEL_BOOM => "LEVEL BOOM";
        public static string Adventures_Booster_STAR_DICE => "STAR DICE";

        /// <summary>{0}: the sic bo chips given, and their value.</summary>
        public static string Adventures_Tooltip_Sic_Bo_ChipsAmount => "{0} CHIPS";
        public static string Adventures_Tooltip_Sic_Bo_ChipsValue => "WORTH {0}";
        public static string Adventures_Tooltip_SlotoCard => "card";
        public static string Adventures_Tooltip_GoldCard => "gold card";
        public static string Adventures_Tooltip_AceCard => "ace card";
        public static string Adventures_Tooltip_SlotoCards => "cards";
        public static string Adventures_Tooltip_GoldCards => "gold cards";
        public static string Adventures_Tooltip_AceCards => "ace cards";
        public static string Adventures_Tooltip_of => "of";
        public static string Adventures_Tooltip_Min_of => "min. of";
        /// <summary>{0}: how many cards of the pack at least.</summary>
        public static string Adventures_Tooltip_Min_X_of => "min. {0} of";
        /// <summary>{0}: the coins' label.</summary>
        public static string Adventures_Tooltip_Coins => "{0} COINS";
        /// <summary>{0}: a booster's duration.</summary>
        public static string Adventures_Prize_Time => "FOR {0}";

        public static string Adventures_Map_Timer_Days => "days";
        public static string Adventures_Map_Timer_Day => "day";
        /// <summary>{0}: the mission's coins.</summary>
        public static string Adventures_Map_Coins => "{0}";
        /// <summary>{0}: a mission's description.</summary>
        public static string Adventures_Difficulty_SelectionPrize => "{0}";
        public static string Adventures_SelectionPopup_One_JackpotField => "1 JACKPOT";
        public static string Adventures_SelectionPopup_Two_JackpotsField => "2 JACKPOTS";
        public static string Adventures_SelectionPopup_All_JackpotsField => "ALL JACKPOTS";
        public static string Adventures_SelectionPopup_Confirmation_MessageField => "TAP TO CONFIRM";
        /// <summary>{0}: the machine's name.</summary>
        public static string Adventures_Machine_Enter_Text => "{0}";
    }
}
