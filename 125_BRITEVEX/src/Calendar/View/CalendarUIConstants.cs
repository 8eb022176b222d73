/*
 * Collects the string and number constants of the calendar view: scene object ids, name patterns
 * with a {0} placeholder, animation state names, the feature strings found in day data, timings,
 * and tables that map features to states. GetDayTargetState and GetDayWinState choose a state from
 * a day's feature list. ResourceIdMapping lists the object paths under RootId, with range-suffixed
 * keys built from the patterns.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.Calendar.View
{
    public class CalendarUIConstants
    {
        /// <summary>
        /// RootId is the parent of every ObjectPath in ResourceIdMapping.
        /// </summary>
        public const string RootId = "RootScene";
        public const string Month = "month";
        public const string Pointer = "pointer";
        public const string HolderGirl = "holder_girl";
        public const string BackToGameButtonId = "btn_backToGame";
        public const string ButtonUpId = "button_up";
        public const string ButtonDownId = "button_down";
        public const string ButtonStore = "funPoints_button";
        public const string PagesId = "pages";
        public const string Pages0Id = "pages_0";
        /// <summary>
        /// ResourceIdMapping strips the last three characters from these patterns to get a prefix.
        /// Any pattern used there must therefore end with exactly "{0}".
        /// </summary>
        public const string GirlPattern = "girl_{0}";
        public const string StaticPattern = "static_{0}";
        public const string HidePattern = "hide_{0}";
        public const string DayCalendarPattern = "day_calendar_{0}";
        public const string PinDayCalendarPattern = "pin_day_calendar_{0}";
        public const string VoiceOverMonthPattern = "VO_month_{0}";
        public const string VoiceOverMonthOnMiniGamePattern = "VO_mini_game_{0}";
        public const string SoundBackgroundCalendar = "sound_bg_calendar";
        public const string FunPointsBalanceId = "balance_funPoints";
        public const string AverageTotalBetId = "average_bet";
        public const string GameManiaLabelId = "gameMania";
        public const string FrameShineId = "frameShine";
        public const string ShowGirlId = "showGirl";
        public const string StoreTooltip = "toolTip";
        public const string TxtFunPoints = "txt_funPoints";


        /// <summary>
        /// Several constant names differ from their values: YellowState holds "gold" and
        /// PurpleState holds "red". Use the value when matching names in scene data.
        /// </summary>
        public const string EmptyState = "empty";
        public const string DefaultState = "default";
        public const string ShowState = "show";
        public const string ShowUpTemplate = "show_up_{0}";
        public const string ShowDownTemplate = "show_down_{0}";
        public const string StaticState = "static";
        public const string IntroState = "intro";
        public const string UpState = "up";
        public const string DisState = "dis";
        public const string HideState = "hide";
        public const string SpecialDayState = "special_day";
        public const string YellowState = "gold";
        public const string BlueState = "blue";
        public const string GreenState = "green";
        public const string PurpleState = "red";

        /// <summary>
        /// The target states add "_target" to the base state, except SUNDAY, whose target state is
        /// "special_day_target".
        /// </summary>
        public const string DefaultTargetState = "default_target";
        public const string SundayTargetState = "special_day_target";
        public const string YellowTargetState = "gold_target";
        public const string BlueTargetState = "blue_target";
        public const string GreenTargetState = "green_target";
        public const string PurpleTargetState = "red_target";

        /// <summary>
        /// SUNDAY's win state is "win_gold_day". A day with no recognized feature gets "win_day".
        /// </summary>
        public const string DefaultWinState = "win_day";
        public const string SundayWinState = "win_gold_day";
        public const string YellowWinState = "win_gold";
        public const string BlueWinState = "win_blue";
        public const string GreenWinState = "win_green";
        public const string PurpleWinState = "win_red";

        public const string PlayState = "play";
        public const string FinishMoveState = "finish_move";
        public const string WinPinState = "win_pin";

        public const string AnimState = "anim";
        public const string LabelState = "label";
        public const string ShowLabelState = "show_label";
        public const string FrameShineState = "frameShine";
        public const string ShowRedState = "showRed";
        public const string ShowGoldState = "showGold";

        /// <summary>
        /// Features are matched by exact, case-sensitive string comparison, both in the switch
        /// statements and in the dictionary lookups below.
        /// </summary>
        public const string SundayFeature = "SUNDAY";
        public const string YellowFeature = "YELLOW";
        public const string BlueFeature = "BLUE";
        public const string GreenFeature = "GREEN";
        public const string PurpleFeature = "PURPLE";
        /// <summary>
        /// MANIA has no entry in any mapping table. It is only checked by
        /// CalendarModel.HaveCurrentDayGameMania.
        /// </summary>
        public const string ManiaFeature = "MANIA";
        public const string RedFeature = "RED";


        public const int DrawOrderAboveAll = 1000;
        /// <summary>
        /// 11 is the last index of the 12-entry day-count arrays. MaxMonthId + 1 = 12 is the upper
        /// bound of the girl and month voice-over ranges.
        /// </summary>
        public const int MaxMonthId = 11;
        public const int DurationOfPageSwipe = 420;
        public const int DurationOfMovingPointer = 500;
        /// <summary>
        /// This gives the mini-game voice-over range [0..3], which is zero-based, unlike the month
        /// voice-over range [1..12].
        /// </summary>
        public const int NumberOfVOsOnMiniGame = 4;
        public const int DelayAfterMoveToDefaultDay = 5000;
        public const int DelayAfterMoveToSpecialDay = 2000;

        /// <summary>
        /// PURPLE and RED both map to the "red" state, and SUNDAY maps to "special_day". The
        /// indexer throws KeyNotFoundException for MANIA or any unlisted feature.
        /// </summary>
        public static readonly Dictionary<string, string> SpecialDayStateMapping = new Dictionary<string, string>
        {
            {SundayFeature, SpecialDayState},
            {YellowFeature, YellowState},
            {BlueFeature, BlueState},
            {GreenFeature, GreenState},
            {PurpleFeature, PurpleState},
            {RedFeature, PurpleState}
        };

        public static readonly Dictionary<string, string> SpecialDayTargetStateMapping = new Dictionary<string, string>
        {
            {SundayFeature, SundayTargetState},
            {YellowFeature, YellowTargetState},
            {BlueFeature, BlueTargetState},
            {GreenFeature, GreenTargetState},
            {PurpleFeature, PurpleTargetState},
            {RedFeature, PurpleTargetState}
        };

        public static readonly Dictionary<string, string> SpecialDayWinStateMapping = new Dictionary<string, string>
        {
            {SundayFeature, SundayWinState},
            {YellowFeature, YellowWinState},
            {BlueFeature, BlueWinState},
            {GreenFeature, GreenWinState},
            {PurpleFeature, PurpleWinState},
            {RedFeature, PurpleWinState}
        };

        /// <summary>
        /// Only YELLOW, PURPLE and RED have a girl state; other features have no entry.
        /// </summary>
        public static readonly Dictionary<string, string> ShowGirlStateMapping = new Dictionary<string, string>
        {
            {YellowFeature, ShowGoldState},
            {PurpleFeature, ShowRedState},
            {RedFeature, ShowRedState}
        };

        /// <summary>
        /// Every feature is visited, and each recognized one overwrites the earlier choice, so the
        /// last one wins. For example, ["YELLOW", "MANIA", "BLUE"] gives "blue_target". Null and
        /// unknown entries are skipped, an empty array gives "default_target", and a null array
        /// throws.
        /// </summary>
        public static string GetDayTargetState(string[] dayFeatures)
        {
            var state = DefaultTargetState;
            foreach (var feature in dayFeatures)
            {
                if (feature != null)
                {
                    switch (feature)
                    {
                        case SundayFeature:
                        case YellowFeature:
                        case BlueFeature:
                        case GreenFeature:
                        case PurpleFeature:
                        case RedFeature:
                            // The case labels are exactly the mapping's keys, so this lookup
                            // cannot miss.
                            state = SpecialDayTargetStateMapping[feature];
                            break;
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Index 0 is January and MaxMonthId indexes December. The leap-year table differs only in
        /// February, which has 29 days.
        /// </summary>
        public static readonly int[] DaysCountInMonth = {
            31, // Jan
            28, // Feb
            31, // Mar
            30, // Apr
            31, // May
            30, // Jun
            31, // Jul
            31, // Aug
            30, // Sep
            31, // Oct
            30, // Nov
            31 // Dec
        };

        public static readonly int[] DaysCountInMonthLeapYear = {
            31, // Jan
            29, // Feb
            31, // Mar
            30, // Apr
            31, // May
            30, // Jun
            31, // Jul
            31, // Aug
            30, // Sep
            31, // Oct
            30, // Nov
            31 // Dec
        };

        /// <summary>
        /// Each key and path is a pattern prefix followed by a range. For example, "girl_{0}" loses
        /// "{0}" to become "girl_", which gives "girl_[1..12]". The day keys take their bound from
        /// January (index 0) and the paths take theirs from December (MaxMonthId); both are 31, so
        /// key and path match as "day_calendar_[1..31]". Keys must stay distinct, because a
        /// duplicate makes the static initializer throw.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> ResourceIdMapping =
            new Dictionary<string, ObjectPath>
            {
                {
                    Pages0Id,
                    new ObjectPath(RootId, Pages0Id)
                },
                {
                    PagesId,
                    new ObjectPath(RootId, PagesId)
                },
                {
                    Month,
                    new ObjectPath(RootId, Month)
                },
                {
                    Pointer,
                    new ObjectPath(RootId, Pointer)
                },
                {
                    BackToGameButtonId,
                    new ObjectPath(RootId, BackToGameButtonId)
                },
                {
                    ButtonUpId,
                    new ObjectPath(RootId, ButtonUpId)
                },
                {
                    ButtonDownId,
                    new ObjectPath(RootId, ButtonDownId)
                },
                {
                    ButtonStore,
                    new ObjectPath(RootId, ButtonStore)
                },
                {
                    SoundBackgroundCalendar,
                    new ObjectPath(RootId, SoundBackgroundCalendar)
                },
                {
                    FunPointsBalanceId,
                    new ObjectPath(RootId, FunPointsBalanceId)
                },
                {
                    AverageTotalBetId,
                    new ObjectPath(RootId, AverageTotalBetId)
                },
                {
                    StoreTooltip,
                    new ObjectPath(RootId, StoreTooltip)
                },
                {
                    $"{GirlPattern.Substring(0, GirlPattern.Length - 3)}[{1}..{MaxMonthId + 1}]",
                    new ObjectPath(RootId, $"{GirlPattern.Substring(0, GirlPattern.Length - 3)}[{1}..{MaxMonthId + 1}]")
                },
                {
                    $"{DayCalendarPattern.Substring(0, DayCalendarPattern.Length - 3)}[{1}..{DaysCountInMonthLeapYear[0]}]",
                    new ObjectPath(RootId, $"{DayCalendarPattern.Substring(0, DayCalendarPattern.Length - 3)}[{1}..{DaysCountInMonthLeapYear[MaxMonthId]}]")
                },
                {
                    $"{PinDayCalendarPattern.Substring(0, PinDayCalendarPattern.Length - 3)}[{1}..{DaysCountInMonthLeapYear[0]}]",
                    new ObjectPath(RootId,
                        $"{PinDayCalendarPattern.Substring(0, PinDayCalendarPattern.Length - 3)}[{1}..{DaysCountInMonthLeapYear[MaxMonthId]}]")
                },
                {
                    $"{VoiceOverMonthPattern.Substring(0, VoiceOverMonthPattern.Length - 3)}[{1}..{MaxMonthId + 1}]",
                    new ObjectPath(RootId, $"{VoiceOverMonthPattern.Substring(0, VoiceOverMonthPattern.Length - 3)}[{1}..{MaxMonthId + 1}]")
                },
                {
                    $"{VoiceOverMonthOnMiniGamePattern.Substring(0, VoiceOverMonthOnMiniGamePattern.Length - 3)}[{0}..{NumberOfVOsOnMiniGame - 1}]",
                    new ObjectPath(RootId, $"{VoiceOverMonthOnMiniGamePattern.Substring(0, VoiceOverMonthOnMiniGamePattern.Length - 3)}[{0}..{NumberOfVOsOnMiniGame - 1}]")
                }
            };

        /// <summary>
        /// This follows the same last-recognized-wins rule as GetDayTargetState: ["SUNDAY"] gives
        /// "win_gold_day", and an empty array gives "win_day".
        /// </summary>
        public static string GetDayWinState(string[] dayWinFeatures)
        {
            var state = DefaultWinState;
            foreach (var winFeature in dayWinFeatures)
            {
                if (winFeature != null)
                {
                    switch (winFeature)
                    {
                        case SundayFeature:
                        case YellowFeature:
                        case BlueFeature:
                        case GreenFeature:
                        case PurpleFeature:
                        case RedFeature:
                            state = SpecialDayWinStateMapping[winFeature];
                            break;
                    }
                }
            }

            return state;
        }
    }
}
