/*
 * Renders the blast game widget button: a countdown to the model's finish time, a progress bar and
 * a progress icon loaded from a stream. Animations are driven by posting state-machine events to
 * scene nodes. InitializeComponents looks up the scene nodes by id. The constructor then hooks
 * touch input and creates the timer, and the first UpdateView adds the icon and starts the
 * countdown. Each tick reformats the remaining time using plural day words taken from the art.
 * When time runs out, the timer stops and BlastGameTimedOut fires.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.BlastGame.Widget
{
    /// <summary>
    /// The scene the view is built from. It must contain every id looked up in
    /// InitializeComponents.
    /// </summary>
    [SceneResource("BlastGame/Widget/sceneBlastGameWidget@.object")]
    public class BlastGameWidgetView : WidgetViewBase<BlastGameWidgetModel>
    {
        private const int TimerShowDelayMs = 1000;
        /// <summary>
        /// Duration handed to the progress bar animation in UpdateProgress.
        /// </summary>
        private const int ProgressAnimationDuration = 1500;
        
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action BlastGameTimedOut = () => {};

        /// <summary>
        /// Built by InitFromArt from the plural_day_{0} text nodes under the widget button, so the
        /// day words come from the art.
        /// </summary>
        private readonly IPluralTextResolver _pluralDayTextResolver;
        
        #region Scene fields

        public ButtonNode _xBlastWidgetBtn;
        public ControlNode _xBlastProgress;
        public ContainerNode _texts;
        public BitmapTextNode _timer;
        public ControlNode _itemCollect;
        public RenderTargetNode _renderTargetIcon;
        public ProgressBarNode _progressBar;
        public ControlNode _itemProgression;
        public ControlNode _electricAnim;
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;
        public ControlNode _progressBarItemProgression;
        public ControlNode _progressBarelectricAnim;
        
        #endregion

        #region Properties

        public string PluralDayZeroText
        {
            get { return _plural_day_zero.GetVisualText(); }
        }

        public string PluralDayOneText
        {
            get { return _plural_day_one.GetVisualText(); }
        }

        public string PluralDayTwoText
        {
            get { return _plural_day_two.GetVisualText(); }
        }

        public string PluralDayFewText
        {
            get { return _plural_day_few.GetVisualText(); }
        }

        public string PluralDayManyText
        {
            get { return _plural_day_many.GetVisualText(); }
        }

        public string PluralDayOtherText
        {
            get { return _plural_day_other.GetVisualText(); }
        }
        
        #endregion

        /// <summary>
        /// StopTimer sets this to null, which turns later StopTimer calls into no-ops.
        /// </summary>
        private GameTimer _widgetTimer;
        private ImageStreamNode _progressIconNode;

        /// <summary>
        /// Lets UpdateView create the icon node and timer subscription only once, however many
        /// times it runs.
        /// </summary>
        private bool _isInitialized;
        
        /// <summary>
        /// This body reads _xBlastWidgetBtn and _timer, so InitializeComponents must already have
        /// filled them. The timer created here is not started until UpdateView.
        /// </summary>
        public BlastGameWidgetView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(node, contentManager)
        {
            _pluralDayTextResolver = textResolver.InitFromArt(_xBlastWidgetBtn, "plural_day_{0}");
            _xBlastWidgetBtn.TouchEvent += WidgetButtonOnTouchEvent;

            _widgetTimer = new GameTimer(TimerShowDelayMs, GameTimer.TimerMode.Accumulative);

            // Cleared so the countdown text stays empty until the first tick writes to it.
            _timer.TextLineRenderer.Text = string.Empty;
        }

        private void WidgetButtonOnTouchEvent(WidgetNode arg1, Monosyne.Events.AbstractTouchEvent arg2)
        {
            // Only the touch-up phase counts as a click.
            arg2.FilterEvent<Monosyne.Events.UpEvent>(() =>
            {
                WidgetClicked();
            });
        }

        /// <summary>
        /// The timer starts here, after Model has been read for the icon stream, so OnTimerTick's
        /// read of Model.FinishTime follows a model being present.
        /// </summary>
        protected override void UpdateView()
        {
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;
            
            _progressIconNode = new ImageStreamNode(_sceneObject.Game);
            _progressIconNode.SetStream(Model.ProgressIconStream);
            
            _renderTargetIcon.AddChild(_progressIconNode);
            
            _widgetTimer.Elapsed += OnTimerTick;
            _widgetTimer.Start();
        }

        private void OnTimerTick()
        {
            // For example, a FinishTime 90 seconds ahead gives positive ticks and a formatted
            // remaining time. At or past FinishTime the ticks are zero or negative and the
            // countdown ends.
            var timeDifference = Model.FinishTime - System.DateTime.UtcNow;

            if (timeDifference.Ticks > 0)
            {
                _timer.TextLineRenderer.Text = TimeFormatter.FormatTimeToEnd(timeDifference.Ticks, _pluralDayTextResolver);
                return;
            }
            
            // The timer stops before the event is raised, so no further ticks arrive once the
            // controller unregisters the widget.
            StopTimer();
            BlastGameTimedOut();
        }

        /// <summary>
        /// The null check and the null assignment let both Dispose and OnTimerTick call this.
        /// </summary>
        public void StopTimer()
        {
            if (_widgetTimer != null)
            {
                _widgetTimer.Stop();
                _widgetTimer.Elapsed -= OnTimerTick;
                _widgetTimer = null;
            }
        }

        public override void Dispose()
        {
            _xBlastWidgetBtn.TouchEvent -= WidgetButtonOnTouchEvent;
            StopTimer();
            base.Dispose();
        }

        /// <summary>
        /// Posts the active state, then sets the bar to the given value within 0..1 without
        /// animation.
        /// </summary>
        public void SetProgress(float currentProgress) 
        {
            XBlastProgress_Active();
            _progressBar.Numeric.SetValues(0f, currentProgress, 1f);
        }
        
        /// <summary>
        /// Returns at once if there is no model. Only increases take effect: a value not above the
        /// bar's current value is ignored, so a bar at 0.75 given 0.6 stays unchanged. An inactive
        /// model makes the bar jump straight to the value. Otherwise the item animation plays, the
        /// item-collect "on" event is awaited, and the bar animates from its current value over
        /// ProgressAnimationDuration while the electric effect shows. The returned task completes
        /// after the bar animation.
        /// </summary>
        public async Task UpdateProgress(float currentProgress) 
        {
            if (Model == null)
            {
                return;
            }
         
            if (currentProgress - _progressBar.Numeric.Value > 0)
            {
                if (!Model.IsActive)
                {
                    SetProgress(currentProgress);
                    return;
                }
                
                ItemProgression_Animation();
                // The bar animation starts only after the task returned for this state event
                // completes.
                await _itemCollect.PostStateMachineEventAsync("on");
                
                var progressBarAction = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, currentProgress, ProgressAnimationDuration);
                
                ProgressBarelectricAnim_Show();
                await _progressBar.StartActionAsync(progressBarAction);
            }
        }
        
        #region Animations

        /// <summary>
        /// Each helper posts one named event to one node's state machine. The names must match
        /// events defined on that node in the scene.
        /// </summary>
        public void XBlastWidgetBtn_Up()
        {
            _xBlastWidgetBtn.PostStateMachineEvent("up");
        }

        public void XBlastProgress_Active()
        {
            _xBlastProgress.PostStateMachineEvent("active");
        }

        public void XBlastProgress_Complete()
        {
            _xBlastProgress.PostStateMachineEvent("complete");
        }

        public void ProgressBarItemProgression_Static()
        {
            _progressBarItemProgression.PostStateMachineEvent("static");
        }

        public void ProgressBarItemProgression_Animation()
        {
            _progressBarItemProgression.PostStateMachineEvent("animation");
        }

        public void ProgressBarelectricAnim_Default()
        {
            _progressBarelectricAnim.PostStateMachineEvent("default");
        }

        public void ProgressBarelectricAnim_Show()
        {
            _progressBarelectricAnim.PostStateMachineEvent("show");
        }


        public void ItemProgression_Static()
        {
            _itemProgression.PostStateMachineEvent("static");
        }

        public void ItemProgression_Animation()
        {
            _itemProgression.PostStateMachineEvent("animation");
        }

        public void ElectricAnim_Default()
        {
            _electricAnim.PostStateMachineEvent("default");
        }

        public void ElectricAnim_Show()
        {
            _electricAnim.PostStateMachineEvent("show");
        }

        public void ItemCollect_Off()
        {
            _itemCollect.PostStateMachineEvent("off");
        }

        public void ItemCollect_On()
        {
            _itemCollect.PostStateMachineEvent("on");
        }

        #endregion

        #region Internal

        /// <summary>
        /// Parents are found before their children because each lookup searches inside a node found
        /// earlier. The ItemProgression and electricAnim ids are looked up under both
        /// _xBlastProgress and _progressBar, giving two separate node pairs. The base method runs
        /// after the fields are filled.
        /// </summary>
        protected override void InitializeComponents()
        {
            _xBlastWidgetBtn = _sceneObject.FindById<ButtonNode>("XBlastWidgetBtn");
            _xBlastProgress = _xBlastWidgetBtn.FindById<ControlNode>("XBlastProgress");
            _texts = _xBlastWidgetBtn.FindById<ContainerNode>("texts");
            _timer = _xBlastWidgetBtn.FindById<BitmapTextNode>("timer");
            _itemCollect = _xBlastWidgetBtn.FindById<ControlNode>("itemCollect");
            _renderTargetIcon = _xBlastWidgetBtn.FindById<RenderTargetNode>("RenderTargetIcon");
            _progressBar = _xBlastProgress.FindById<ProgressBarNode>("ProgressBar");
            _itemProgression = _xBlastProgress.FindById<ControlNode>("ItemProgression");
            _electricAnim = _xBlastProgress.FindById<ControlNode>("electricAnim");
            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
            _progressBarItemProgression = _progressBar.FindById<ControlNode>("ItemProgression");
            _progressBarelectricAnim = _progressBar.FindById<ControlNode>("electricAnim");
            
            base.InitializeComponents();
        }
        
        #endregion
    }
}
