/*
 * Gives each animated node of the calendar popup a one-line method per scene state machine event.
 * Every method posts one fixed event name to one node field filled in InitializeComponents, so
 * InitializeComponents must run first. The calendar root gets show, hide, finish-week and
 * finish-month events, and each of the seven day nodes gets gift and benefit events. Each day's
 * benefitsContainer gets one event per reward kind, and the week indicator and close button get
 * their own events. The methods keep no state, and what an event does is decided only by the
 * scene's state machine.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;

namespace BRITEVEX.MyDailyTreat.View
{
    partial class MyDailyTreatCalendarPopup
    {
        #region Public Methods

        /// <summary>
        /// Posts "default" to the calendar root. Every Calendar_ method targets this same node, so
        /// its state machine alone decides how these events combine or replace one another.
        /// </summary>
        public void Calendar_Default()
        {
            _calendar.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Called by ShowDailyCalendar in the main class. It only posts the event and returns no
        /// result, so nothing here reports whether the show animation ran.
        /// </summary>
        public void Calendar_Show()
        {
            _calendar.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Called by HideDailyCalendar. The constructor's filter on this same node raises
        /// HideCompleted on every "animationFinished" event it sees, with no check of which
        /// animation ended.
        /// </summary>
        public void Calendar_Hide()
        {
            _calendar.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// Called by ShowFinishWeek. The finish-week and finish-month pairs are separate events, so
        /// showing one of them does not post a hide for the other in this code.
        /// </summary>
        public void Calendar_ShowFinishWeek()
        {
            _calendar.PostStateMachineEvent("showFinishWeek");
        }

        public void Calendar_HideFinishWeek()
        {
            _calendar.PostStateMachineEvent("hideFinishWeek");
        }

        /// <summary>
        /// Called by ShowFinishMonth. Unlike the week overlay, no header field for a finished month
        /// is looked up, so the month overlay has no text field that code can write.
        /// </summary>
        public void Calendar_ShowFinishMonth()
        {
            _calendar.PostStateMachineEvent("showFinishMonth");
        }

        public void Calendar_HideFinishMonth()
        {
            _calendar.PostStateMachineEvent("hideFinishMonth");
        }

        /// <summary>
        /// Day methods are numbered from 0, matching the scene ids day_0 to day_6. The day label
        /// fields run from txtDay1 to txtDay7, so Day_0 drives the node that holds txtDay1.
        /// </summary>
        public void Day_0_ShowGift()
        {
            _day_0.PostStateMachineEvent("showGift");
        }

        public void Day_0_HideGift()
        {
            _day_0.PostStateMachineEvent("hideGift");
        }

        /// <summary>
        /// ShowBenefit, CollectedBenefit and HideBenefit post to the day node itself, not to its
        /// benefitsContainer. The reward kind shown is chosen separately through the
        /// benefitsContainer methods below.
        /// </summary>
        public void Day_0_ShowBenefit()
        {
            _day_0.PostStateMachineEvent("showBenefit");
        }

        public void Day_0_CollectedBenefit()
        {
            _day_0.PostStateMachineEvent("collectedBenefit");
        }

        public void Day_0_HideBenefit()
        {
            _day_0.PostStateMachineEvent("hideBenefit");
        }

        /// <summary>
        /// Each day has its own benefitsContainer field, found under the same id
        /// "benefitsContainer" inside that day's node. An event posted here therefore changes only
        /// day 0's reward display.
        /// </summary>
        public void Day_0benefitsContainer_MegaBonanza()
        {
            _day_0benefitsContainer.PostStateMachineEvent("megaBonanza");
        }

        public void Day_0benefitsContainer_DashPoints()
        {
            _day_0benefitsContainer.PostStateMachineEvent("dashPoints");
        }

        public void Day_0benefitsContainer_Coins()
        {
            _day_0benefitsContainer.PostStateMachineEvent("coins");
        }

        public void Day_0benefitsContainer_StarDice()
        {
            _day_0benefitsContainer.PostStateMachineEvent("starDice");
        }

        public void Day_0benefitsContainer_Ballinko()
        {
            _day_0benefitsContainer.PostStateMachineEvent("ballinko");
        }

        public void Day_0benefitsContainer_LevelBoom()
        {
            _day_0benefitsContainer.PostStateMachineEvent("levelBoom");
        }

        public void Day_0benefitsContainer_ClubPoints()
        {
            _day_0benefitsContainer.PostStateMachineEvent("clubPoints");
        }

        /// <summary>
        /// Gems is the last of eight reward events per container. The same order (megaBonanza,
        /// dashPoints, coins, starDice, ballinko, levelBoom, clubPoints, gems) repeats for every
        /// day.
        /// </summary>
        public void Day_0benefitsContainer_Gems()
        {
            _day_0benefitsContainer.PostStateMachineEvent("gems");
        }

        /// <summary>
        /// Day_1 through Day_6 repeat the Day_0 set with identical event names on their own nodes.
        /// Adding a reward kind or a day event means adding one method for each of the seven days.
        /// </summary>
        public void Day_1_ShowGift()
        {
            _day_1.PostStateMachineEvent("showGift");
        }

        public void Day_1_HideGift()
        {
            _day_1.PostStateMachineEvent("hideGift");
        }

        public void Day_1_ShowBenefit()
        {
            _day_1.PostStateMachineEvent("showBenefit");
        }

        public void Day_1_CollectedBenefit()
        {
            _day_1.PostStateMachineEvent("collectedBenefit");
        }

        public void Day_1_HideBenefit()
        {
            _day_1.PostStateMachineEvent("hideBenefit");
        }

        /// <summary>
        /// TrySetGiftData in the main class reaches these same nodes another way. It builds the id
        /// "day_" plus the day number and sends its state name as a ParamEvent through
        /// StateMachine.SendEvent instead of calling these methods.
        /// </summary>
        public void Day_1benefitsContainer_MegaBonanza()
        {
            _day_1benefitsContainer.PostStateMachineEvent("megaBonanza");
        }

        public void Day_1benefitsContainer_DashPoints()
        {
            _day_1benefitsContainer.PostStateMachineEvent("dashPoints");
        }

        public void Day_1benefitsContainer_Coins()
        {
            _day_1benefitsContainer.PostStateMachineEvent("coins");
        }

        public void Day_1benefitsContainer_StarDice()
        {
            _day_1benefitsContainer.PostStateMachineEvent("starDice");
        }

        public void Day_1benefitsContainer_Ballinko()
        {
            _day_1benefitsContainer.PostStateMachineEvent("ballinko");
        }

        public void Day_1benefitsContainer_LevelBoom()
        {
            _day_1benefitsContainer.PostStateMachineEvent("levelBoom");
        }

        public void Day_1benefitsContainer_ClubPoints()
        {
            _day_1benefitsContainer.PostStateMachineEvent("clubPoints");
        }

        public void Day_1benefitsContainer_Gems()
        {
            _day_1benefitsContainer.PostStateMachineEvent("gems");
        }

        public void Day_2_ShowGift()
        {
            _day_2.PostStateMachineEvent("showGift");
        }

        public void Day_2_HideGift()
        {
            _day_2.PostStateMachineEvent("hideGift");
        }

        public void Day_2_ShowBenefit()
        {
            _day_2.PostStateMachineEvent("showBenefit");
        }

        public void Day_2_CollectedBenefit()
        {
            _day_2.PostStateMachineEvent("collectedBenefit");
        }

        public void Day_2_HideBenefit()
        {
            _day_2.PostStateMachineEvent("hideBenefit");
        }

        public void Day_2benefitsContainer_MegaBonanza()
        {
            _day_2benefitsContainer.PostStateMachineEvent("megaBonanza");
        }

        public void Day_2benefitsContainer_DashPoints()
        {
            _day_2benefitsContainer.PostStateMachineEvent("dashPoints");
        }

        public void Day_2benefitsContainer_Coins()
        {
            _day_2benefitsContainer.PostStateMachineEvent("coins");
        }

        public void Day_2benefitsContainer_StarDice()
        {
            _day_2benefitsContainer.PostStateMachineEvent("starDice");
        }

        public void Day_2benefitsContainer_Ballinko()
        {
            _day_2benefitsContainer.PostStateMachineEvent("ballinko");
        }

        public void Day_2benefitsContainer_LevelBoom()
        {
            _day_2benefitsContainer.PostStateMachineEvent("levelBoom");
        }

        public void Day_2benefitsContainer_ClubPoints()
        {
            _day_2benefitsContainer.PostStateMachineEvent("clubPoints");
        }

        public void Day_2benefitsContainer_Gems()
        {
            _day_2benefitsContainer.PostStateMachineEvent("gems");
        }

        public void Day_3_ShowGift()
        {
            _day_3.PostStateMachineEvent("showGift");
        }

        public void Day_3_HideGift()
        {
            _day_3.PostStateMachineEvent("hideGift");
        }

        /// <summary>
        /// Showing a gift and showing a benefit are separate events for every day. Nothing here
        /// hides the gift before the benefit appears, so the caller or the scene must supply that
        /// order.
        /// </summary>
        public void Day_3_ShowBenefit()
        {
            _day_3.PostStateMachineEvent("showBenefit");
        }

        public void Day_3_CollectedBenefit()
        {
            _day_3.PostStateMachineEvent("collectedBenefit");
        }

        public void Day_3_HideBenefit()
        {
            _day_3.PostStateMachineEvent("hideBenefit");
        }

        public void Day_3benefitsContainer_MegaBonanza()
        {
            _day_3benefitsContainer.PostStateMachineEvent("megaBonanza");
        }

        public void Day_3benefitsContainer_DashPoints()
        {
            _day_3benefitsContainer.PostStateMachineEvent("dashPoints");
        }

        public void Day_3benefitsContainer_Coins()
        {
            _day_3benefitsContainer.PostStateMachineEvent("coins");
        }

        public void Day_3benefitsContainer_StarDice()
        {
            _day_3benefitsContainer.PostStateMachineEvent("starDice");
        }

        public void Day_3benefitsContainer_Ballinko()
        {
            _day_3benefitsContainer.PostStateMachineEvent("ballinko");
        }

        public void Day_3benefitsContainer_LevelBoom()
        {
            _day_3benefitsContainer.PostStateMachineEvent("levelBoom");
        }

        public void Day_3benefitsContainer_ClubPoints()
        {
            _day_3benefitsContainer.PostStateMachineEvent("clubPoints");
        }

        public void Day_3benefitsContainer_Gems()
        {
            _day_3benefitsContainer.PostStateMachineEvent("gems");
        }

        public void Day_4_ShowGift()
        {
            _day_4.PostStateMachineEvent("showGift");
        }

        public void Day_4_HideGift()
        {
            _day_4.PostStateMachineEvent("hideGift");
        }

        public void Day_4_ShowBenefit()
        {
            _day_4.PostStateMachineEvent("showBenefit");
        }

        public void Day_4_CollectedBenefit()
        {
            _day_4.PostStateMachineEvent("collectedBenefit");
        }

        public void Day_4_HideBenefit()
        {
            _day_4.PostStateMachineEvent("hideBenefit");
        }

        public void Day_4benefitsContainer_MegaBonanza()
        {
            _day_4benefitsContainer.PostStateMachineEvent("megaBonanza");
        }

        public void Day_4benefitsContainer_DashPoints()
        {
            _day_4benefitsContainer.PostStateMachineEvent("dashPoints");
        }

        public void Day_4benefitsContainer_Coins()
        {
            _day_4benefitsContainer.PostStateMachineEvent("coins");
        }

        public void Day_4benefitsContainer_StarDice()
        {
            _day_4benefitsContainer.PostStateMachineEvent("starDice");
        }

        public void Day_4benefitsContainer_Ballinko()
        {
            _day_4benefitsContainer.PostStateMachineEvent("ballinko");
        }

        public void Day_4benefitsContainer_LevelBoom()
        {
            _day_4benefitsContainer.PostStateMachineEvent("levelBoom");
        }

        public void Day_4benefitsContainer_ClubPoints()
        {
            _day_4benefitsContainer.PostStateMachineEvent("clubPoints");
        }

        public void Day_4benefitsContainer_Gems()
        {
            _day_4benefitsContainer.PostStateMachineEvent("gems");
        }

        /// <summary>
        /// The day fields are looked up under _calendarSm, which itself was found inside _calendar.
        /// TrySetGiftData searches from _calendar, so both paths reach the same day nodes while
        /// each "day_N" id appears once.
        /// </summary>
        public void Day_5_ShowGift()
        {
            _day_5.PostStateMachineEvent("showGift");
        }

        public void Day_5_HideGift()
        {
            _day_5.PostStateMachineEvent("hideGift");
        }

        public void Day_5_ShowBenefit()
        {
            _day_5.PostStateMachineEvent("showBenefit");
        }

        public void Day_5_CollectedBenefit()
        {
            _day_5.PostStateMachineEvent("collectedBenefit");
        }

        public void Day_5_HideBenefit()
        {
            _day_5.PostStateMachineEvent("hideBenefit");
        }

        public void Day_5benefitsContainer_MegaBonanza()
        {
            _day_5benefitsContainer.PostStateMachineEvent("megaBonanza");
        }

        public void Day_5benefitsContainer_DashPoints()
        {
            _day_5benefitsContainer.PostStateMachineEvent("dashPoints");
        }

        public void Day_5benefitsContainer_Coins()
        {
            _day_5benefitsContainer.PostStateMachineEvent("coins");
        }

        public void Day_5benefitsContainer_StarDice()
        {
            _day_5benefitsContainer.PostStateMachineEvent("starDice");
        }

        public void Day_5benefitsContainer_Ballinko()
        {
            _day_5benefitsContainer.PostStateMachineEvent("ballinko");
        }

        public void Day_5benefitsContainer_LevelBoom()
        {
            _day_5benefitsContainer.PostStateMachineEvent("levelBoom");
        }

        public void Day_5benefitsContainer_ClubPoints()
        {
            _day_5benefitsContainer.PostStateMachineEvent("clubPoints");
        }

        public void Day_5benefitsContainer_Gems()
        {
            _day_5benefitsContainer.PostStateMachineEvent("gems");
        }

        /// <summary>
        /// Day_6 is the seventh and last day. No day_7 node is ever looked up, so this view always
        /// shows exactly seven day slots.
        /// </summary>
        public void Day_6_ShowGift()
        {
            _day_6.PostStateMachineEvent("showGift");
        }

        public void Day_6_HideGift()
        {
            _day_6.PostStateMachineEvent("hideGift");
        }

        public void Day_6_ShowBenefit()
        {
            _day_6.PostStateMachineEvent("showBenefit");
        }

        public void Day_6_CollectedBenefit()
        {
            _day_6.PostStateMachineEvent("collectedBenefit");
        }

        public void Day_6_HideBenefit()
        {
            _day_6.PostStateMachineEvent("hideBenefit");
        }

        public void Day_6benefitsContainer_MegaBonanza()
        {
            _day_6benefitsContainer.PostStateMachineEvent("megaBonanza");
        }

        public void Day_6benefitsContainer_DashPoints()
        {
            _day_6benefitsContainer.PostStateMachineEvent("dashPoints");
        }

        public void Day_6benefitsContainer_Coins()
        {
            _day_6benefitsContainer.PostStateMachineEvent("coins");
        }

        public void Day_6benefitsContainer_StarDice()
        {
            _day_6benefitsContainer.PostStateMachineEvent("starDice");
        }

        public void Day_6benefitsContainer_Ballinko()
        {
            _day_6benefitsContainer.PostStateMachineEvent("ballinko");
        }

        public void Day_6benefitsContainer_LevelBoom()
        {
            _day_6benefitsContainer.PostStateMachineEvent("levelBoom");
        }

        public void Day_6benefitsContainer_ClubPoints()
        {
            _day_6benefitsContainer.PostStateMachineEvent("clubPoints");
        }

        public void Day_6benefitsContainer_Gems()
        {
            _day_6benefitsContainer.PostStateMachineEvent("gems");
        }

        /// <summary>
        /// Week indicator events go to the node that holds txtCounter and txtWeek, which
        /// SetCounterValue writes to directly.
        /// </summary>
        public void WeekIndicator_Show()
        {
            _weekIndicator.PostStateMachineEvent("show");
        }

        /// <summary>
        /// Posts "changeCounter" to the week indicator. The constructor filters events of that same
        /// name on this node and turns them into the public ChangeCounter event.
        /// </summary>
        public void WeekIndicator_ChangeCounter()
        {
            _weekIndicator.PostStateMachineEvent("changeCounter");
        }

        public void WeekIndicator_Hide()
        {
            _weekIndicator.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// WeekIndicator_Default and WeekIndicator_Hide are distinct events, so the scene can tell
        /// a reset apart from a hidden indicator.
        /// </summary>
        public void WeekIndicator_Default()
        {
            _weekIndicator.PostStateMachineEvent("default");
        }

        /// <summary>
        /// NoSoundHover and YesSoundHover post different events to the close button's state
        /// machine. Neither one touches the Clicked handler that the constructor wires to
        /// CloseClick.
        /// </summary>
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        /// <summary>
        /// Posts "up" to the close button. Like every method here, it dereferences a field set in
        /// InitializeComponents, so calling it earlier hits a null reference.
        /// </summary>
        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }
        #endregion
    }
}
