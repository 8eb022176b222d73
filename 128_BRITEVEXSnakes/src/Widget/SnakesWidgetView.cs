/*
 * Scene-backed view of the snakes widget button, with a timer, a progress bar with a percent
 * counter, and a tooltip. InitializeComponents looks up the nodes by id, and the constructor then
 * wires the button and resets progress to 0%. The user state controller drives it through
 * SetProgress, UpdateTimer and ShowFinishAnimation, and the States methods post named events to
 * the nodes' state machines.
 */
using System;
using ContentSystem.Scenes;
using Core;
using Monosyne;
using Monosyne.Content;
using Monosyne.Sprite;
using Monosyne.Ext.Utils;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.BoardGame.View.Interface;
using BRITEVEX.TextResources;
using XLog;
using BRITEVEX.Snakes.API.Model;
using BRITEVEX.Widgets.API;
using BRITEVEX.Widgets.API.ViewLogic;
using SF.Common.UI.Controls.V3;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Snakes.Widget
{
    [SceneResource("SnlPanel/Widget/sceneSnlPanelWidget@.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class SnakesWidgetView : WidgetViewBase<SnakesWidgetModel>, IUserStateView, IProgressable, IExpirable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SnakesWidgetView));

        /// <summary>
        /// False until the first in-range SetProgress, so the first update always uses the default
        /// progress state and not the increase state.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Filled by InitializeComponents. The constructor body uses _snlWidgetBtn, _progressBar
        /// and _counter, so they must be set by the time the base constructor returns.
        /// </summary>
        public ButtonNode _snlWidgetBtn;
        public BitmapTextNode _timer;
        public ControlNode _snlTooltip;
        public ControlNode _snlProgress;
        public MultilineBitmapTextNode _txt;
        public ProgressBarNode _progressBar;
        public BitmapTextNode _counter;

        public event Action ViewClicked = () => { };

        public SnakesWidgetView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Raises WidgetClicked only for the touch up event.
            _snlWidgetBtn.TouchEvent += (widget, widgetArgs) => widgetArgs.FilterEvent<UpEvent>(() => WidgetClicked());
            _progressBar.Numeric.SetValues(0f, 0f, 1f);
            _counter.TextLineRenderer.Text = "0%";
        }


        #region IUserStateView

        public void SetProgress(double progress)
        {
            var newProgress = progress;

            // NaN, such as from 0 divided by 0, is shown as full progress.
            if (double.IsNaN(progress))
            {
                Log.Info("SetProgress : progress is NaN, curProgress = 1");
                newProgress = 1;
            }

            // Values outside 0 to 1 are logged and ignored, so the previous display stays.
            if (newProgress < 0 || newProgress > 1)
            {
                Log.Info($"SetProgress : progress is out of correct range. progress={newProgress}");
                return;
            }

            // The value is truncated before formatting, so 0.456 shows 45% rather than 46%, and
            // 0.999 shows 99%.
            _counter.TextLineRenderer.Text = string.Format("{0:F0}%", Math.Truncate(newProgress * 100));
            _progressBar.Numeric.SetValues(0f, (float)newProgress, 1f);

            // The increase state is posted only after the first call, while the model is active
            // and IsInsignificant(0.01) is false.
            if (newProgress.IsInsignificant(0.01) || !_isInitialized || !Model.IsActive)
            {
                SnlProgress_Default();
            }
            else
            {
                SnlProgress_Increase();
            }

            _isInitialized = true;
        }

        public void UpdateTimer(TimeSpan timeLeft)
        {
            // Negative time left is skipped, so the last shown time stays.
            if (timeLeft.Ticks >= 0)
                _timer.TextRenderer.Text = TimeFormatter.FormatTimeToEnd(timeLeft.Ticks, AppResources.Adventures_Lobby_Icon_Timer_Days, AppResources.Adventures_Lobby_Icon_Timer_Day);
        }

        public void SetMovesLeft(int moves, int maxMoves, bool withNotification = false)
        {
        }

        /// <summary>
        /// Sets the bar and counter to full; no animation is started here.
        /// </summary>
        public void ShowFinishAnimation()
        {
            _progressBar.Numeric.SetValues(0f, 1f, 1f);
            _counter.TextLineRenderer.Text = "100%";
        }

        public void StopFinishAnimation()
        {
        }

        #endregion

        #region States

        /// <summary>
        /// Each of these posts one named event to a node's state machine, and the names must match
        /// the states in the scene.
        /// </summary>
        public void SnlWidgetBtn_Up()
        {
            _snlWidgetBtn.PostStateMachineEvent("up");
        }

        public void SnlTooltip_Default()
        {
            _snlTooltip.PostStateMachineEvent("default");
        }

        public void SnlTooltip_TooltipShow()
        {
            _snlTooltip.PostStateMachineEvent("tooltipShow");
        }

        public void SnlTooltip_TooltipHide()
        {
            _snlTooltip.PostStateMachineEvent("tooltipHide");
        }

        public void SnlProgress_Default()
        {
            _snlProgress.PostStateMachineEvent("default");
        }

        public void SnlProgress_Increase()
        {
            _snlProgress.PostStateMachineEvent("increase");
        }

        #endregion

        /// <summary>
        /// Child nodes are looked up under their parents, so SnlWidgetBtn, snlTooltip and
        /// SnlProgress must be found before their children; base initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _snlWidgetBtn = _sceneObject.FindById<ButtonNode>("SnlWidgetBtn");
            _timer = _snlWidgetBtn.FindById<BitmapTextNode>("timer");
            _snlTooltip = _snlWidgetBtn.FindById<ControlNode>("snlTooltip");
            _snlProgress = _snlWidgetBtn.FindById<ControlNode>("SnlProgress");
            _txt = _snlTooltip.FindById<MultilineBitmapTextNode>("txt");
            _progressBar = _snlProgress.FindById<ProgressBarNode>("ProgressBar");
            _counter = _snlProgress.FindById<BitmapTextNode>("counter");

            base.InitializeComponents();
        }
    }
}
