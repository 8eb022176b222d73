/*
 * Drives the hidden-object widget on screen: a countdown to the model's end date, a progress bar
 * of collected items, a hint counter, a locked state with a timed tooltip, and a bet indicator
 * that requests focus. The first UpdateView starts a one-second real-time timer. Its ticks refresh
 * the countdown, hide the bet indicator 3 seconds after the last ShowBetIndicator call, and raise
 * HiddenObjectTimedOut once the end date passes. Button releases become PlayClicked, HintClicked
 * or a widget click, and each visual change is a named event posted to a node's state machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.HiddenObject.Widget
{
    [SceneResource("HO/Widget/sceneHOWidget@.object", ScreenConstructor.AUTOFAC, SceneVersion.Version3)]
    public class HiddenObjectWidgetView : WidgetViewBase<HiddenObjectWidgetModel>
    {
        #region Fields

        /// <summary>
        /// Task given to the focus request in ShowBetIndicator. It completes when the indicator is
        /// hidden or shown again, and it is null while no request is open.
        /// </summary>
        private TaskCompletionSource<Unit> _betTcs;
        /// <summary>
        /// Tick interval of _widgetTimer, so the countdown and the bet-indicator expiry are checked
        /// once per second. The indicator therefore hides between 3 and about 4 seconds after the
        /// last show.
        /// </summary>
        private const int TimerShowDelayMs = 1000;
        /// <summary>
        /// How long, in milliseconds, the lock tooltip stays up in ShowLockNotification.
        /// </summary>
        private const int LockNotificationDuration = 6000;
        /// <summary>
        /// Duration of the animated fill in UpdateProgress, in milliseconds.
        /// </summary>
        private const int ProgressAnimationDuration = 1000;
        private readonly GameTimer _widgetTimer;
        /// <summary>
        /// Keeps UpdateView from starting the timer more than once. It stays true after StopTimer,
        /// so the timer is never restarted.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Last state passed to SetLockedState; it also decides what a press on the play button
        /// does.
        /// </summary>
        private bool _isLocked;
        /// <summary>
        /// True once an unlock has happened after the latest ShowLockNotification began, which
        /// stops that call's delayed tooltipHide.
        /// </summary>
        private bool _isNotificationSkipped;
        /// <summary>
        /// Whether the full-panel particles are on, so SetBetIndicatorProgress posts their events
        /// only when the bar crosses its maximum.
        /// </summary>
        private bool _betIndicatorFull;
        /// <summary>
        /// _betIndicatorShowed is true between a show and the matching hide.
        /// _betIndicatorShowedTime holds the time of the last ShowBetIndicator call and starts at
        /// the default DateTime.
        /// </summary>
        private bool _betIndicatorShowed;
        private DateTime _betIndicatorShowedTime;
        /// <summary>
        /// Milliseconds the bet indicator stays visible after the last ShowBetIndicator call, and
        /// also the gap after which a new call shows it again.
        /// </summary>
        private const float BetIndicatorDelay = 3000;

        /// <summary>
        /// The plural text nodes under _texts have ids of this form, from timer_plural_zero to
        /// timer_plural_other.
        /// </summary>
        private const string TimerPluralTemplate = "timer_plural_{0}";
        private readonly IPluralTextResolver _timerTextResolver;

        #endregion

        #region Components

        public ControlNode _betIndicator;
        public ButtonNode _hOWidgetBtn;
        public ProgressBarNode _progressBarBetIndication;
        public ButtonNode _closeBetIndicatorBtn;
        public ControlNode _lockTooltip;
        public ControlNode _hOProgress;
        public ContainerNode _texts;
        public BitmapTextNode _timer;
        public ControlNode _locked;
        public ControlNode _hintIndication;
        public ControlNode _fullPanelParticles;
        public ProgressBarNode _progressBar;
        public ContainerNode _progressBarComplete;
        public BitmapTextNode _timer_plural_zero;
        public BitmapTextNode _timer_plural_one;
        public BitmapTextNode _timer_plural_two;
        public BitmapTextNode _timer_plural_few;
        public BitmapTextNode _timer_plural_many;
        public BitmapTextNode _timer_plural_other;
        public ButtonNode _hintBtn;
        public ButtonNode _playBtn;
        public ControlNode _light;
        public BitmapTextNode _hintAmount;
        public ContainerNode _progressBarcountProgression;
        public ContainerNode _progressBarCompletecountProgression;
        public BitmapTextNode _progressBarcountProgressioncounter;
        public BitmapTextNode _progressBarCompletecountProgressioncounter;

        #endregion

        /// <summary>
        /// The _texts node and the buttons are read here, so they must already be found when the
        /// base constructor returns. The event handlers are read inside the lambdas on each
        /// release, so subscribers added later are still reached.
        /// </summary>
        public HiddenObjectWidgetView(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(node, contentManager)
        {
            _hOWidgetBtn.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(() => WidgetClicked());
            _playBtn.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(OnPlayClicked);
            _hintBtn.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(HintClicked);
            _widgetTimer = new GameTimer(TimerShowDelayMs, GameTimer.TimerMode.RealTime);
            _timerTextResolver = textResolver.InitFromArt(_texts, TimerPluralTemplate);
        }

        #region Events

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event Action HiddenObjectTimedOut = () => { };
        public event Action PlayClicked = () => { };
        public event Action HintClicked = () => { };

        #endregion

        /// <summary>
        /// While the widget is locked, a play press acts as a widget press and PlayClicked is not
        /// raised.
        /// </summary>
        private void OnPlayClicked()
        {
            if (_isLocked)
            {
                WidgetClicked();
            }
            else
            {
                PlayClicked();
            }
        }

        /// <summary>
        /// A new show and focus request happen only when the indicator is hidden or the last call
        /// is at least 3 seconds old. Otherwise the call only moves the timestamp, which postpones
        /// the auto-hide. Example: calls at 0 s and 2 s show the indicator once, and it hides no
        /// sooner than 5 s.
        /// </summary>
        public void ShowBetIndicator()
        {
            if (!_betIndicatorShowed || (DateTime.UtcNow - _betIndicatorShowedTime) >= TimeSpan.FromMilliseconds(BetIndicatorDelay))
            {
                BetIndicator_Show();
                if (_betTcs != null)
                {
                    // Finishes the focus request of the previous show before a new one replaces
                    // it.
                    _betTcs.TrySetResult(Unit.Nothing);
                }
                _betTcs = new TaskCompletionSource<Unit>();
                // The lambda reads _betTcs when it runs, so it returns whichever source the field
                // holds at that time.
                WidgetAskForFocus(() => _betTcs.Task, GameFeature.DefaultFeature7);
            }

            _betIndicatorShowedTime = DateTime.UtcNow;
            _betIndicatorShowed = true;
        }

        public void HideBetIndicator()
        {
            // Does nothing unless the indicator is shown, so the per-tick check can call it
            // freely.
            if (_betIndicatorShowed)
            {
                BetIndicator_Hide();
                _betIndicatorShowed = false;
                if (_betTcs != null)
                {
                    // ShowBetIndicator replaces a finished source at once, so the source held here
                    // has not been completed by this class and SetResult runs on an uncompleted
                    // task. Clearing the field lets the next show start fresh.
                    _betTcs.SetResult(Unit.Nothing);
                    _betTcs = null;
                }
            }
        }

        private void UpdateBetIndicator()
        {
            // Checked on every tick. Before any show, the timestamp is the default DateTime, so
            // the gap is large, and HideBetIndicator returns early because nothing is shown.
            if ((DateTime.UtcNow - _betIndicatorShowedTime) >= TimeSpan.FromMilliseconds(BetIndicatorDelay))
            {
                HideBetIndicator();
            }
        }

        /// <summary>
        /// Animates the bar from its current value to current over 500 ms, then handles the full
        /// state. Example: with max 10, reaching 10 restarts and shows the particles once, and a
        /// later 7 turns them off. Callers cannot await this method, and the full check runs only
        /// after the animation ends.
        /// </summary>
        public async void SetBetIndicatorProgress(int current, int max)
        {
            _progressBarBetIndication.Numeric.Max = max;

            var prevValue = _progressBarBetIndication.Numeric.Value;

            await _progressBarBetIndication.StartActionAsync(
                    _progressBarBetIndication.GetAnimateProgressBarValueAction(prevValue, current, 500));

            if (current >= max && !_betIndicatorFull)
            {
                _betIndicatorFull = true;

                foreach (var item in _progressBarBetIndication.FindByType<ParticleRendererNode>())
                {
                    // Resets each particle renderer so that the effect starts from the beginning.
                    item.Reset();
                }
                FullPanelParticles_ShowParticles();
            }
            else if (current < max && _betIndicatorFull)
            {
                _betIndicatorFull = false;
                FullPanelParticles_Dis();
            }
        }

        public void TooglePlayButton(bool enable)
        {
            _playBtn.Disabled = !enable;
        }

        /// <summary>
        /// Only the first call does anything here: it subscribes the tick handler and starts the
        /// timer.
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
            UpdateBetIndicator();

            // Example: an end date 90 seconds ahead gives a positive span, which is formatted with
            // the plural resolver. Once the span reaches zero or less, the other branch runs.
            TimeSpan timerDifference = Model.EndDate - DateTime.UtcNow;

            if (timerDifference.Ticks > 0)
            {
                _timer.TextRenderer.Text = TimeFormatter.FormatTimeToEnd(timerDifference.Ticks, _timerTextResolver);
            }
            else
            {
                // Stopping first removes the handler, so the timeout is raised once and no tick
                // follows it.
                StopTimer();

                HiddenObjectTimedOut();
            }
        }

        public void StopTimer()
        {
            if (_widgetTimer != null)
            {
                _widgetTimer.Stop();
                _widgetTimer.Elapsed -= OnTimerTick;
            }
        }

        public async void UpdateProgress(IReadOnlyCollection<HiddenObjectMachineItemModel> hoItems, bool isWithAnimation = true)
        {
            // A null collection leaves the view unchanged.
            if (hoItems == null)
            {
                return;
            }

            const string itemsFormat = "{0}/{1}";

            var collectedItemsCount = hoItems.Count(i => i.IsCollected);

            var itemsCount = hoItems.Count;

            // Both counters get the same collected/total text; for example, 3 of 8 items gives
            // "3/8".
            _progressBarCompletecountProgressioncounter.TextRenderer.Text = string.Format(itemsFormat, collectedItemsCount, itemsCount);
            _progressBarcountProgressioncounter.TextRenderer.Text = string.Format(itemsFormat, collectedItemsCount, itemsCount);

            if (isWithAnimation == false)
            {
                // Sets the bar at once instead of animating it.
                _progressBar.Numeric.SetValues(0f, collectedItemsCount, hoItems.Count);
            }
            else
            {
                // Animates from the value the bar shows now, over ProgressAnimationDuration.
                var animationAction = _progressBar.GetAnimateProgressBarValueAction(
                    _progressBar.Numeric.Value, collectedItemsCount, ProgressAnimationDuration);

                await _progressBar.StartActionAsync(animationAction);
            }

            // The state is posted after any animation ends. All is true for an empty list, so a
            // list with no items counts as complete.
            if (hoItems.All(i => i.IsCollected))
            {
                HOProgress_Complete();
            }
            else
            {
                HOProgress_Active();
            }
        }


        public void SetLockedState(bool isLocked)
        {
            // Repeated calls with the same state post nothing, so lock and unlock events fire only
            // on changes.
            if (_isLocked == isLocked)
            {
                return;
            }

            _isLocked = isLocked;

            if (isLocked)
            {
                Locked_Lock();
            }
            else
            {
                Locked_Unlock();
                LockTooltip_Default();
                // Set on unlock so that a ShowLockNotification still waiting does not post
                // tooltipHide over the default state. ShowLockNotification clears it when a new
                // notification starts.
                _isNotificationSkipped = true;
            }

        }

        /// <summary>
        /// Shows the tooltip for 6 seconds, timed by the tooltip's frame pulse, then hides it
        /// unless SetLockedState unlocked the widget in the meantime. A second call during the wait
        /// clears the flag again, so the first wait's hide still fires at its own 6-second mark.
        /// </summary>
        public async void ShowLockNotification()
        {
            LockTooltip_TooltipShow();
            _isNotificationSkipped = false;
            await Monosyne.GameTimer.Wait(LockNotificationDuration, _lockTooltip.GetFramePulse());
            if (!_isNotificationSkipped)
            {
                LockTooltip_TooltipHide();
            }
        }

        public void UpdateHints(int hintsCount)
        {
            // Zero shows the empty-hints light; any other value, including a negative one, hides
            // it.
            if (hintsCount == 0)
            {
                Light_Show0Light();
            }
            else
            {
                Light_Hide0Light();
            }

            _hintAmount.TextRenderer.Text = hintsCount.ToString();
        }

        public override void Dispose()
        {
            // Stops the timer before the base disposal, so OnTimerTick is no longer called by the
            // timer after disposal.
            StopTimer();
            base.Dispose();
        }

        /// <summary>
        /// Each of these methods posts one named event to a node's state machine, and the names are
        /// passed exactly as written, case included.
        /// </summary>
        public void BetIndicator_Dis()
        {
            _betIndicator.PostStateMachineEvent("dis");
        }

        public void BetIndicator_Show()
        {
            _betIndicator.PostStateMachineEvent("show");
        }

        public void BetIndicator_Static()
        {
            _betIndicator.PostStateMachineEvent("static");
        }

        public void BetIndicator_Hide()
        {
            _betIndicator.PostStateMachineEvent("hide");
        }

        public void FullPanelParticles_Dis()
        {
            _fullPanelParticles.PostStateMachineEvent("dis");
        }

        public void FullPanelParticles_ShowParticles()
        {
            _fullPanelParticles.PostStateMachineEvent("showParticles");
        }

        public void CloseBetIndicatorBtn_NoSoundHover()
        {
            _closeBetIndicatorBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBetIndicatorBtn_YesSoundHover()
        {
            _closeBetIndicatorBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBetIndicatorBtn_Up()
        {
            _closeBetIndicatorBtn.PostStateMachineEvent("up");
        }

        public void HOWidgetBtn_Up()
        {
            _hOWidgetBtn.PostStateMachineEvent("up");
        }

        public void LockTooltip_Default()
        {
            _lockTooltip.PostStateMachineEvent("default");
        }

        public void LockTooltip_TooltipShow()
        {
            _lockTooltip.PostStateMachineEvent("tooltipShow");
        }

        public void LockTooltip_TooltipHide()
        {
            _lockTooltip.PostStateMachineEvent("tooltipHide");
        }

        public void LockTooltip_TooltipShowMoreLine()
        {
            _lockTooltip.PostStateMachineEvent("tooltipShowMoreLine");
        }

        public void LockTooltip_TooltipHideMoreLine()
        {
            _lockTooltip.PostStateMachineEvent("tooltipHideMoreLine");
        }

        public void HOProgress_Active()
        {
            _hOProgress.PostStateMachineEvent("active");
        }

        public void HOProgress_Complete()
        {
            _hOProgress.PostStateMachineEvent("complete");
        }

        public void PlayBtn_Up()
        {
            _playBtn.PostStateMachineEvent("up");
        }

        public void Locked_Hide()
        {
            _locked.PostStateMachineEvent("hide");
        }

        public void Locked_Lock()
        {
            _locked.PostStateMachineEvent("lock");
        }

        public void Locked_Unlock()
        {
            _locked.PostStateMachineEvent("unlock");
        }

        public void HintIndication_Show()
        {
            _hintIndication.PostStateMachineEvent("show");
        }

        public void HintIndication_Open()
        {
            _hintIndication.PostStateMachineEvent("open");
        }

        public void HintIndication_Hide()
        {
            _hintIndication.PostStateMachineEvent("hide");
        }

        public void HintBtn_Up()
        {
            _hintBtn.PostStateMachineEvent("up");
        }

        public void HintBtn_Dis()
        {
            _hintBtn.PostStateMachineEvent("dis");
        }

        public void Light_Hide0Light()
        {
            _light.PostStateMachineEvent("hide0Light");
        }

        public void Light_Show0Light()
        {
            _light.PostStateMachineEvent("show0Light");
        }

        /// <summary>
        /// Parents are found before their children. Both panels contain nodes named
        /// countProgression and counter, which are told apart by searching under _progressBar or
        /// under _progressBarComplete.
        /// </summary>
        protected override void InitializeComponents()
        {
            _betIndicator = _sceneObject.FindById<ControlNode>("BetIndicator");
            _hOWidgetBtn = _sceneObject.FindById<ButtonNode>("HOWidgetBtn");
            _progressBarBetIndication = _betIndicator.FindById<ProgressBarNode>("ProgressBarBetIndication");
            _closeBetIndicatorBtn = _betIndicator.FindById<ButtonNode>("CloseBetIndicatorBtn");
            _lockTooltip = _hOWidgetBtn.FindById<ControlNode>("lockTooltip");
            _hOProgress = _hOWidgetBtn.FindById<ControlNode>("HOProgress");
            _texts = _hOWidgetBtn.FindById<ContainerNode>("texts");
            _timer = _hOWidgetBtn.FindById<BitmapTextNode>("timer");
            _locked = _hOWidgetBtn.FindById<ControlNode>("locked");
            _hintIndication = _hOWidgetBtn.FindById<ControlNode>("hintIndication");
            _fullPanelParticles = _progressBarBetIndication.FindById<ControlNode>("FullPanelParticles");
            _progressBar = _hOProgress.FindById<ProgressBarNode>("ProgressBar");
            _progressBarComplete = _hOProgress.FindById<ContainerNode>("ProgressBarComplete");
            _timer_plural_zero = _texts.FindById<BitmapTextNode>("timer_plural_zero");
            _timer_plural_one = _texts.FindById<BitmapTextNode>("timer_plural_one");
            _timer_plural_two = _texts.FindById<BitmapTextNode>("timer_plural_two");
            _timer_plural_few = _texts.FindById<BitmapTextNode>("timer_plural_few");
            _timer_plural_many = _texts.FindById<BitmapTextNode>("timer_plural_many");
            _timer_plural_other = _texts.FindById<BitmapTextNode>("timer_plural_other");
            _hintBtn = _hintIndication.FindById<ButtonNode>("hintBtn");
            _playBtn = _progressBarComplete.FindById<ButtonNode>("PlayBtn");
            _light = _hintBtn.FindById<ControlNode>("light");
            _hintAmount = _hintBtn.FindById<BitmapTextNode>("hintAmount");
            _progressBarcountProgression = _progressBar.FindById<ContainerNode>("countProgression");
            _progressBarCompletecountProgression = _progressBarComplete.FindById<ContainerNode>("countProgression");
            _progressBarcountProgressioncounter = _progressBarcountProgression.FindById<BitmapTextNode>("counter");
            _progressBarCompletecountProgressioncounter = _progressBarCompletecountProgression.FindById<BitmapTextNode>("counter");
            base.InitializeComponents();
        }

        /// <summary>
        /// These properties return the visible text of each plural timer node, one property per
        /// plural form.
        /// </summary>
        public string TimerPluralZeroText
        {
            get { return TextHelpers.GetVisualText(_timer_plural_zero); }
        }

        public string TimerPluralOneText
        {
            get { return TextHelpers.GetVisualText(_timer_plural_one); }
        }

        public string TimerPluralTwoText
        {
            get { return TextHelpers.GetVisualText(_timer_plural_two); }
        }

        public string TimerPluralFewText
        {
            get { return TextHelpers.GetVisualText(_timer_plural_few); }
        }

        public string TimerPluralManyText
        {
            get { return TextHelpers.GetVisualText(_timer_plural_many); }
        }

        public string TimerPluralOtherText
        {
            get { return TextHelpers.GetVisualText(_timer_plural_other); }
        }
    }
}
