using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Calendar.API.Dto;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Calendar.View
{
    /// <summary>
    /// The in-slot year calendar (CalendarController's holder popup, which also serves as the shown month): a page per
    /// month with that month's girl, its special days in their colours, the pin on the day the player has reached, the
    /// fun points balance and the average bet. Its buttons page up and down, go back to the game and open the store;
    /// it tells when it is on screen (HolderOpened), when a month is shown (MonthOpened) and when the pin has run to
    /// the end of the month (PointerMovedToTheEnd). Closes with true when the player goes back to the game.
    /// </summary>
    [MultiSceneResource(SceneVersion.V3, "Calendar/sceneCalendar@.object")]
    public class CalendarPopup : PopupV3<bool>
    {
        private ContainerNode _girlHolder;
        private ControlNode _pointer;
        private ControlNode _pages;
        private ControlNode _storeTooltip;
        private BitmapTextNode _funPointsBalance;
        private BitmapTextNode _averageBet;
        private WidgetNode _shownGirl;
        private ContainerNode _girlOriginalHolder;
        private int _monthId;

        public CalendarPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _sceneObject.FindById<ButtonNode>(CalendarUIConstants.BackToGameButtonId).Clicked += () => BackToGame();
            _sceneObject.FindById<ButtonNode>(CalendarUIConstants.ButtonUpId).Clicked += () => ButtonUpClicked();
            _sceneObject.FindById<ButtonNode>(CalendarUIConstants.ButtonDownId).Clicked += () => ButtonDownClicked();
            _sceneObject.FindById<ButtonNode>(CalendarUIConstants.ButtonStore).Clicked += () => StoreButtonClicked();
        }

        public event Action HolderOpened = () => { };
        public event Action MonthOpened = () => { };
        public event Action ButtonUpClicked = () => { };
        public event Action ButtonDownClicked = () => { };
        public event Action BackToGame = () => { };
        public event Action StoreButtonClicked = () => { };
        public event Action PointerMovedToTheEnd = () => { };

        /// <summary>The month shown (0 for January).</summary>
        public int MonthId => _monthId;

        /// <summary>The day of the shown month the pin stands on (0 when the pin is in another month).</summary>
        public int PinDayOfMonth { get; private set; }

        /// <summary>The popup as the view context shows it, with its result.</summary>
        public IContentViewWithResult<bool, AbstractNode> WithData() => this;

        public override void OnShow()
        {
            base.OnShow();
            HolderOpened();
        }

        /// <summary>Binds the month page's nodes (once, before the first month is shown).</summary>
        public void InitComponents()
        {
            _girlHolder = _sceneObject.FindById<ContainerNode>(CalendarUIConstants.HolderGirl);
            _pointer = _sceneObject.FindById<ControlNode>(CalendarUIConstants.Pointer);
            _pages = _sceneObject.FindById<ControlNode>(CalendarUIConstants.PagesId);
            _storeTooltip = _sceneObject.FindById<ControlNode>(CalendarUIConstants.StoreTooltip);
            _funPointsBalance = _sceneObject.FindById<BitmapTextNode>(CalendarUIConstants.FunPointsBalanceId);
            _averageBet = _sceneObject.FindById<BitmapTextNode>(CalendarUIConstants.AverageTotalBetId);
            _storeTooltip.Hidden = true;
        }

        /// <summary>
        /// Shows the month (paging up or down to it) with its girl, its special days and, in the pin's month, the pin
        /// on its day; then tells that the month is open.
        /// </summary>
        public Task ShowMonth(bool shouldShowUpState, int monthId, DayItemDto[] days, WidgetNode girl, ContainerNode originalHolder,
            int pinMonthId, int pinDayOfMonthId, bool isMiniGameAvailable, bool shouldPlayBgSound, double funPointsBalance,
            bool shouldPlayVo, double averageTotalBet, bool isLeapYear)
        {
            _monthId = monthId;
            _pages.PostStateMachineEvent(string.Format(shouldShowUpState ? CalendarUIConstants.ShowUpTemplate : CalendarUIConstants.ShowDownTemplate, monthId));
            if (_shownGirl != null && _shownGirl != girl)
                _girlOriginalHolder?.AddChild(_shownGirl);
            _girlOriginalHolder = originalHolder;
            _shownGirl = girl;
            if (girl != null)
                _girlHolder.AddChild(girl);
            foreach (var day in days ?? new DayItemDto[0])
                DayControl(day.dayOfMonth).PostStateMachineEvent(CalendarUIConstants.SpecialDayState);
            PinDayOfMonth = monthId + 1 == pinMonthId ? pinDayOfMonthId : 0;
            _pointer.Hidden = PinDayOfMonth == 0;
            if (PinDayOfMonth > 0)
                PinDayControl(PinDayOfMonth).PostStateMachineEvent(isMiniGameAvailable ? CalendarUIConstants.PlayState : CalendarUIConstants.StaticState);
            SetFunPointsBalance(funPointsBalance);
            if (averageTotalBet >= 0)
                SetAverageTotalBet(averageTotalBet);
            MonthOpened();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Moves the pin day by day from one day of the shown month to another, each day it passes marked as won;
        /// when the move does not finish there (the pin goes on into the next month), tells that it has run to the end.
        /// </summary>
        public Task MovePointer(DayItemDto[] days, int fromDayOfMonth, int toDayOfMonth, bool finishMove)
        {
            _pointer.Hidden = false;
            for (var day = fromDayOfMonth; day <= toDayOfMonth; day++)
            {
                var special = (days ?? new DayItemDto[0]).Any(d => d.dayOfMonth == day);
                DayControl(day).PostStateMachineEvent(special ? CalendarUIConstants.SundayWinState : CalendarUIConstants.DefaultWinState);
            }
            PinDayOfMonth = toDayOfMonth;
            if (finishMove)
            {
                PinDayControl(toDayOfMonth).PostStateMachineEvent(CalendarUIConstants.FinishMoveState);
                return Task.CompletedTask;
            }
            PointerMovedToTheEnd();
            return Task.CompletedTask;
        }

        public void ShowStoreTooltip()
        {
            _storeTooltip.Hidden = false;
            _storeTooltip.PostStateMachineEvent(CalendarUIConstants.ShowState);
        }

        public Task UpdateFunPointsBalance(double delta, double balance)
        {
            SetFunPointsBalance(balance);
            return Task.CompletedTask;
        }

        public void SetFunPointsBalance(double balance) => _funPointsBalance.ChangeText(balance.ToString("#,0"));

        public void SetAverageTotalBet(double averageTotalBet) => _averageBet.ChangeText(averageTotalBet.ToString("#,0"));

        /// <summary>Marks the special days a purchase added that fall in the shown month.</summary>
        public Task UpdateCalendarAfterPurchaseAnimation(DayItemDto[] newSpecialDays)
        {
            foreach (var day in newSpecialDays.Where(d => d.month == _monthId + 1))
                DayControl(day.dayOfMonth).PostStateMachineEvent(CalendarUIConstants.SpecialDayState);
            return Task.CompletedTask;
        }

        private ControlNode DayControl(int dayOfMonth) =>
            _sceneObject.FindById<ControlNode>(string.Format(CalendarUIConstants.DayCalendarPattern, dayOfMonth));

        private ControlNode PinDayControl(int dayOfMonth) =>
            _sceneObject.FindById<ControlNode>(string.Format(CalendarUIConstants.PinDayCalendarPattern, dayOfMonth));
    }
}
