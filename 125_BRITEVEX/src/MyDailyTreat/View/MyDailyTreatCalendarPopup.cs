/*
 * Runs the My Daily Treat calendar popup as a view. The constructor turns close clicks and two
 * scene events into C# events. The view methods write text, set per-day gift state or post
 * calendar animations. Disposing is raised before base disposal runs.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.MyDailyTreat.Presenter.Calendar.Contract;
using XLog;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Renderers;

namespace BRITEVEX.MyDailyTreat.View
{
    [SceneResource("Popups/MyDailyTreat/sceneCalendarMyDailyTreat@.object", ScreenConstructor.V2, SceneVersion.V1)]
    public partial class MyDailyTreatCalendarPopup : PopupV3<Unit>,
        IMyDailyTreatCalendarGiftsView, IMyDailyTreatCalendarMotionView
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MyDailyTreatCalendarPopup");

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscriber does not
        /// throw.
        /// </summary>
        public event Action ChangeCounter = () => { };
        public event Action CloseClick = () => { };
        public event Action HideCompleted = () => { };
        public event Action Disposing = () => { };

        public MyDailyTreatCalendarPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            _btnClose.Clicked += () => CloseClick();
            // HideCompleted fires on every "animationFinished" event from the calendar node,
            // whichever animation ended.
            _calendar.EventFilters.Add(new EventFilterByEventName("animationFinished", () => HideCompleted()));
            _weekIndicator.EventFilters.Add(new EventFilterByEventName("changeCounter", () => ChangeCounter()));
        }

        public void SetCounterValue(int pageIndex, int totalPages)
        {
            // For example, (2, 4) shows "2 / 4". The two values are not checked against each
            // other.
            _txtCounter.TextLineRenderer.Text = pageIndex + " / " + totalPages;
        }

        public void TrySetGiftData(int dayNumber, string skuStateName, string statusStateName)
        {
            // Day 3 gives the id "day_3". If no node has that id, the method logs an error and
            // changes no node.
            var giftName = "day_" + dayNumber;
            var dayControl = _calendar.FindById<ControlNode>(giftName);
            if (dayControl == null)
            {
                Log.Error("There is no gift by id \"" + giftName + "\"");
                return;
            }

            var benefitsControl = dayControl.FindById<ControlNode>("benefitsContainer");

            // The status event goes to the day node first, then the SKU event goes to its
            // benefitsContainer.
            dayControl.StateMachine.SendEvent(new ParamEvent<string>(statusStateName));
            benefitsControl.StateMachine.SendEvent(new ParamEvent<string>(skuStateName));
        }

        public void SetExpirationDate(DateTime expirationDateTime)
        {
            // The "/" in the format is the culture's date separator, so 5 March shows "05/03."
            // under a culture that uses a slash.
            _txtExpires.TextRenderer.Text = expirationDateTime.ToString("dd/MM") + ".";
        }

        public void ShowDailyCalendar()
        {
            Calendar_Show();
        }

        public void HideDailyCalendar()
        {
            Calendar_Hide();
        }

        public void ShowFinishWeek()
        {
            Calendar_ShowFinishWeek();
        }

        public void HideFinishWeek()
        {
            Calendar_HideFinishWeek();
        }

        public void ShowFinishMonth()
        {
            Calendar_ShowFinishMonth();
        }

        public void HideFinishMonth()
        {
            Calendar_HideFinishMonth();
        }

        public void DestroyView()
        {
            DoClose(Unit.Nothing);
        }

        protected override void Dispose(bool disposing)
        {
            Disposing();
            base.Dispose(disposing);
        }
    }
}
