/*
 * Scene node ids, animation state names and numeric settings for the puppy map UI. They are const
 * values, so the compiler copies them into each caller.
 */
namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy
{
    public static class MyDearPuppyMapUIConstants
    {
        public const string RootId = "RootScene";

        public const string Map = "map";

        public const string UserItem = "userItem";

        /// <summary>
        /// Composite format string with two placeholders, so string.Format(WayTemplate, 2, 3) gives
        /// "way_2_3".
        /// </summary>
        public const string WayTemplate = "way_{0}_{1}";

        /// <summary>
        /// Three placeholders: arguments 1, 2 and 0 give "point_1_2_0", while LocationPointTemplate
        /// below with 4 gives "point_4".
        /// </summary>
        public const string WayPointTemplate = "point_{0}_{1}_{2}";

        public const string LocationPointTemplate = "point_{0}";

        public const string LocationTemplate = "item_{0}";

        public const string TicketId = "ticket";

        public const string BackToGameButtonId = "btn_backToGame";

        public const string JackpotTextId = "txt_jackpot";

        public const string AverageBetTextId = "txt_averageBet";

        public const string TitleId = "title";

        public const string BackgroundSoundId = "sound_bg";

        public const string JackpotTooltipId = "tooltip_jackPot";

        public const string TooltipsId = "tooltips";

        public const string ConfirmationId = "confirmation";

        public const string ConfirmationLocationId = "process_icons";

        public const string InfoButtonId = "btn_info";

        public const string StaticState = "static";

        public const string JumpState = "jump";

        public const string TaxiState = "taxi";

        public const string HideState = "hide";

        public const string WinState = "win";

        public const string ShowState = "show";

        public const string BaseState = "base";

        public const string AnimState = "anim";

        public const string DefaultState = "default";

        public const string PlayState = "play";

        /// <summary>
        /// The argument fills {0}, so 2 gives "up_2", and the disable template below gives "dis_2".
        /// </summary>
        public const string LocationUpStateTemplate = "up_{0}";

        public const string LocationDisableStateTemplate = "dis_{0}";

        /// <summary>
        /// Same text as LocationTemplate, so both yield "item_3" for the argument 3.
        /// </summary>
        public const string ConfirmationLocationStateTemplate = "item_{0}";

        /// <summary>
        /// Leading zeros do not make a C# literal octal, so 00000 is 0 and 00500 below is 500.
        /// </summary>
        public const int Location = 00000;

        public const int ColorLocation = 00001;

        public const int BeforeIncreaseAnimation = 00500;

        public const int JumpDuration = 00333;

        public const int BeforeTaxiDuration = 00600;

        public const int TaxiDuration = 00800;

        public const int AfterIncreaseAnimation = 00500;

        public const int MaxAmountOfTicket = 00004;
    }
}
