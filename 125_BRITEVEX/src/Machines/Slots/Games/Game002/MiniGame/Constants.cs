/*
 * Names the scene files, node ids, state names and id patterns used by the Game002 bonus: the
 * intro popup, the round scene with its rows, items and sounds, and the win popup. Code looks
 * nodes up and switches states by these strings, so each value must match an id or state in the
 * scene objects.
 */
namespace BRITEVEX.Machines.Slots.Games.Game002.MiniGame
{
    public class Constants
    {
        #region IntroScene
        public const string IntroScene_Path = "bonus/intro/scene.object";
        public const string IntroScene_Start_Id = "start";
        #endregion

        #region RoundScene

        public const string RoundScene_Path = "bonus/round/scene.object";

        #region ParentScene
        public const string RoundScene_Row_Item_Result_Id = "result";
        /// <summary>
        /// Formatted with an item index to build ids such as item3 inside a row node.
        /// </summary>
        public const string RoundScene_Row_Items_Id_Pattern = "item{0}";

        /// <summary>
        /// Split two ways: VikingzRound divides it by 7 to get 4 rows, and VikingzRoundView divides
        /// it by 4 to get 7 items per row.
        /// </summary>
        public const int RoundScene_Items_Count = 28;

        public const string RoundScene_Row_Item_Dim_State = "dim";
        public const string RoundScene_Row_Item_Default_State = "default";
        public const string RoundScene_Row_Item_Win_State = "win";
        public const string RoundScene_Row_Item_Up_State = "up";
        public const string RoundScene_Row_Item_DimBig_State = "dim_big";
        public const string RoundScene_Row_Item_Lose_State = "lose";
        public const string RoundScene_Row_Item_DimLose_State = "dim_lose";
        public const string RoundScene_Row_Item_WinBig_State = "win_big";


        /// <summary>
        /// Formatted with the row index, 0 to 3, to find each row node; ActivateRow and
        /// DeactivateRow set the show and hide states below on that node.
        /// </summary>
        public const string RoundScene_Rows_Id_Pattern = "row{0}";
        public const string RoundScene_Row_Hide_State = "hide";
        public const string RoundScene_Row_Show_State = "show";

        public const string RoundScene_TotalwinText_Id = "totalwin_text";
        #endregion

        #region Sounds
        public const string RoundScene_BgSound_Id = "bg_sound";
        /// <summary>
        /// Switching the background sound to default stops it; switching it to play starts it.
        /// </summary>
        public const string RoundScene_BgSound_Default_State = "default";
        public const string RoundScene_BgSound_Play_State = "play";

        public const string RoundScene_ItemsSound_Id = "items_sound";
        public const string RoundScene_ItemsSound_Win_State = "win";
        public const string RoundScene_ItemsSound_Loose_State = "loose";
        public const string RoundScene_ItemsSound_Off_State = "off";
        public const string RoundScene_ItemsSound_BigWin_State = "big_win";
        #endregion

        #endregion

        #region Win scene

        public const string WinScene_Path = "bonus/win/scene.object";

        #region MainScene
        public const string WinScene_Page_FormulaText_Id = "formula_text";
        public const string WinScene_Page_TotalWinText_Id = "total_win_text";
        public const string WinScene_Page_BackToGame_Id = "back_to_game";
        public const string WinScene_Page_Share_Id = "share";

        public const string WinScene_Page_Id = "page";
        public const string WinScene_Page_Win_State = "win";
        public const string WinScene_Page_Lose_State = "lose";
        #endregion

        #endregion
    }
}
