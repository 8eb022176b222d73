/*
 * View for the doors-game widget, loaded from a scene file, whose child nodes are looked up by id
 * in InitializeComponents. It shows a countdown to the model's finish time, a progress bar, and a
 * ticket counter. The controller calls it to set or animate progress and the counter. The view
 * raises WidgetClicked when the button is released and DoorsGameTimedOut when the countdown ends.
 * Most visual changes are sent as named events to the nodes' state machines, and the public helper
 * methods only post a single such event each.
 */
using System;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.DoorsGame.Widget
{
	[SceneResource("DoorsGame/Widget/sceneDoorsGameWidget@.object", ScreenConstructor.SM_V3)]
	public class DoorsGameWidgetView : WidgetViewBase<DoorsGameWidgetModel>
	{
		private const int ProgressAnimationDuration = 1500;

		private const int TimerShowDelayMs = 1000;

		private const string PluralDayTemplate = "plural_day_{0}";

		private readonly IPluralTextResolver _pluralDayTextResolver;

		private readonly GameTimer _widgetTimer;

		private bool _isInitialized;

		/// <summary>
		/// Target value for AnimateProgressBar, stored by UpdateProgress just before the collect
		/// animation runs.
		/// </summary>
		private float _progressToAnimate;

		public ButtonNode _doorsWidgetBtn;

        public ControlNode _lockTooltip;

        public ControlNode _doorsProgress;

        public ControlNode _widgetUpdate;

        public ControlNode _itemCollect;

        public ProgressBarNode _progressBar;

        public ControlNode _headlamp;

        public ContainerNode _texts;

        public BitmapTextNode _timer;

        public ControlNode _tickets;

        public LinearLayoutGroupNode _ticketsCounter;

        public BitmapTextNode _plural_day_zero;

        public BitmapTextNode _plural_day_one;

        public BitmapTextNode _plural_day_two;

        public BitmapTextNode _plural_day_few;

        public BitmapTextNode _plural_day_many;

        public BitmapTextNode _plural_day_other;

        public BitmapTextNode _ticketsCounterTxt;

		/// <summary>
		/// The bar's current numeric value is treated as the displayed progress on a 0 to 1 scale,
		/// matching the range set in SetProgressImmediately.
		/// </summary>
		private float DisplayedProgress => _progressBar.Numeric.Value;

		public bool IsAnimationRunning { get; private set; }

		/// <summary>
		/// Initialised with an empty delegate, so it can be invoked without a null check even when
		/// nobody subscribed.
		/// </summary>
		public event Action DoorsGameTimedOut = delegate {};
		
		public DoorsGameWidgetView(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
			: base(node, contentManager)
		{
			// Only the release event of a touch triggers WidgetClicked; press and move events are
			// filtered out. The constructor body uses _doorsWidgetBtn and _texts, so they must
			// already be assigned when it runs.
			_doorsWidgetBtn.TouchEvent += delegate (WidgetNode w, Monosyne.Events.AbstractTouchEvent e)
			{
				DelegateHelper.FilterEvent<Monosyne.Events.UpEvent>(e, delegate
				{
					WidgetClicked.Invoke();
				});
			};
			// One-shot timer of 1000, started again on each tick while time is left.
			_widgetTimer = new GameTimer(1000f, GameTimer.TimerMode.ONE_SHOT);
			_pluralDayTextResolver = textResolver.InitFromArt(_texts, PluralDayTemplate);
		}

		/// <summary>
		/// The timer is subscribed and started only on the first update, so repeated updates do not
		/// stack handlers or restart the countdown.
		/// </summary>
		protected override void UpdateView()
		{
			if (!_isInitialized)
			{
				_isInitialized = true;
				_widgetTimer.Elapsed += OnTimerTick;
				_widgetTimer.Start();
			}
		}

		private void OnTimerTick()
		{
			// FinishTime is compared against UTC now, so it must hold a UTC time for the countdown
			// to be correct.
			TimeSpan timeToFinish = Model.FinishTime - DateTime.UtcNow;
			if (timeToFinish.Ticks > 0)
			{
				_timer.TextRenderer.Text = TimeFormatter.FormatTimeToEnd(timeToFinish.Ticks, _pluralDayTextResolver);
				_widgetTimer.Start();
				return;
			}
			// When no time is left, the timer stops and unsubscribes before the event is raised,
			// so no further ticks fire after the timeout.
			StopTimer();
			DoorsGameTimedOut();
		}

		private void StopTimer()
		{
			if (_widgetTimer != null)
			{
				_widgetTimer.Stop();
				_widgetTimer.Elapsed -= OnTimerTick;
			}
		}

		public void SetProgressImmediately(float currentProgress)
		{
			// The old value is read before it is overwritten, because the comparison below needs
			// it.
			float displayedProgress = DisplayedProgress;
			_progressBar.Numeric.SetValues(0, currentProgress, 1);
			// A drop in progress marks a new cycle. For example, going from 1 after a finished
			// game to 0.1 replays the tooltip, reactivates the progress state, and resets the
			// tickets visual.
			if (currentProgress < displayedProgress)
			{
				NewProgressStarted();
			}
		}

		private void NewProgressStarted()
		{
			ShowDoorsNotification();
			DoorsProgress_Active();
			Tickets_TwoTickets();
		}

		public void SetPicksAmount(int extraPicksAmount)
		{
			// A count of 0 hides the counter entirely. Any other count shows it with the number as
			// text.
			_ticketsCounter.Hidden = extraPicksAmount == 0;
			TextHelpers.ChangeText(_ticketsCounterTxt, extraPicksAmount);
		}

		public async Task UpdateProgress(float currentProgress)
		{
			// Only forward movement is handled. For example, 0.3 when 0.5 is displayed does
			// nothing, so stale or repeated messages cannot move the bar back.
			if (Model == null || currentProgress - DisplayedProgress <= 0f)
			{
				return;
			}
			// An inactive widget jumps straight to the value without animation.
			if (!Model.IsActive)
			{
				SetProgressImmediately(currentProgress);
				return;
			}
			// IsAnimationRunning stays true through both the collect animation and the bar
			// animation, and during this time the controller refuses to open the game.
			IsAnimationRunning = true;
			_progressToAnimate = currentProgress;
			await _itemCollect.PostStateMachineEventAsync("on");
			await AnimateProgressBar();
			IsAnimationRunning = false;
		}

		public async Task CompleteProgress(float currentProgress)
		{
			await UpdateProgress(currentProgress);
			await _doorsProgress.PostStateMachineEventAsync("complete");
		}

		private async Task AnimateProgressBar()
		{
			// Checked again because the displayed value may have changed while the collect
			// animation ran. The bar animates over 1500 ms from the current value to the target.
			if (!(_progressToAnimate - DisplayedProgress <= 0f))
			{
				AbstractAction animAction = _progressBar.GetAnimateProgressBarValueAction(DisplayedProgress, _progressToAnimate, ProgressAnimationDuration);
				await _progressBar.StartActionAsync(animAction);
			}
		}

		public void ShowNotification()
		{
			// The notification goes through the base focus request for the doors feature instead
			// of playing directly, so it is shown when the widget is granted focus.
			WidgetAskForFocus(ShowDoorsNotification, GameFeature.DOORS_GAME);
		}

		private Task ShowDoorsNotification()
		{
			return _lockTooltip.PostStateMachineEventAsync("showNotification");
		}

		public override void Dispose()
		{
			// The timer is stopped and unsubscribed before base disposal so a pending tick cannot
			// touch disposed nodes.
			StopTimer();
			base.Dispose();
		}

		public void DoorsWidgetBtn_Up()
		{
			_doorsWidgetBtn.PostStateMachineEvent("up");
		}

        public void LockTooltip_Default()
        {
            _lockTooltip.PostStateMachineEvent("default");
        }

        public void LockTooltip_ShowNotification()
        {
            _lockTooltip.PostStateMachineEvent("showNotification");
        }

        public void LockTooltip_HideNotification()
        {
            _lockTooltip.PostStateMachineEvent("hideNotification");
        }

        public void DoorsProgress_Active()
        {
            _doorsProgress.PostStateMachineEvent("active");
        }

        public void DoorsProgress_Complete()
        {
            _doorsProgress.PostStateMachineEvent("complete");
        }

        public void WidgetUpdate_Static()
        {
            _widgetUpdate.PostStateMachineEvent("static");
        }

        public void WidgetUpdate_UpdateAnim()
        {
            _widgetUpdate.PostStateMachineEvent("updateAnim");
        }

        public void Headlamp_Static()
        {
            _headlamp.PostStateMachineEvent("static");
        }

        public void Headlamp_Show()
        {
            _headlamp.PostStateMachineEvent("show");
        }

        public void Tickets_TwoTickets()
        {
            _tickets.PostStateMachineEvent("twoTickets");
        }

        public void Tickets_OneTicket()
        {
            _tickets.PostStateMachineEvent("oneTicket");
        }

        public void ItemCollect_Off()
        {
            _itemCollect.PostStateMachineEvent("off");
        }

        public void ItemCollect_On()
        {
            _itemCollect.PostStateMachineEvent("on");
        }

		/// <summary>
		/// Lookups follow the scene hierarchy, so each parent must be found before its children. A
		/// renamed id in the scene file leaves the matching field unusable.
		/// </summary>
		protected override void InitializeComponents()
		{
            _doorsWidgetBtn = _sceneObject.FindById<ButtonNode>("doorsWidgetBtn");
            _lockTooltip = _doorsWidgetBtn.FindById<ControlNode>("lockTooltip");
            _doorsProgress = _doorsWidgetBtn.FindById<ControlNode>("doorsProgress");
            _widgetUpdate = _doorsProgress.FindById<ControlNode>("widgetUpdate");
            _itemCollect = _doorsProgress.FindById<ControlNode>("itemCollect");
            _progressBar = _widgetUpdate.FindById<ProgressBarNode>("ProgressBar");
            _headlamp = _progressBar.FindById<ControlNode>("headlamp");
            _texts = _progressBar.FindById<ContainerNode>("texts");
            _timer = _progressBar.FindById<BitmapTextNode>("timer");
            _tickets = _progressBar.FindById<ControlNode>("tickets");
            _ticketsCounter = _progressBar.FindById<LinearLayoutGroupNode>("ticketsCounter");
            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
            _ticketsCounterTxt = _ticketsCounter.FindById<BitmapTextNode>("ticketsCounterTxt");
			base.InitializeComponents();
		}

        /// <summary>
        /// These properties expose the text currently shown on the art's plural-day nodes.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText(); 

        public string PluralDayOneText => _plural_day_one.GetVisualText(); 

        public string PluralDayTwoText => _plural_day_two.GetVisualText(); 

        public string PluralDayFewText => _plural_day_few.GetVisualText(); 

        public string PluralDayManyText => _plural_day_many.GetVisualText(); 

        public string PluralDayOtherText => _plural_day_other.GetVisualText(); 
	}
}
