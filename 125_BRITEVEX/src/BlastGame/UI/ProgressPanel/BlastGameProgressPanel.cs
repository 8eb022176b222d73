/*
 * Drives the blast game's left-side progress panel: a progress bar, an extra-pick count, a
 * countdown, images built from supplied asset streams, and buttons that raise events for the owner
 * to handle. The constructor wires button clicks to events and hides the optional buttons. SetData
 * must then supply the progress model and asset streams, which builds the image nodes, applies the
 * progress and may show the tooltip. UpdatePanel, UpdateProgress and UpdateTimer refresh the panel
 * afterwards. The tooltip appears only while progress is zero or below, and it closes after a
 * six-second timer or at the first touch release, whichever comes first. Visual states are changed
 * by posting named events to state machines on nodes that InitializeComponents looks up in the
 * scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Resources;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.Utils;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.PickGame.API.Model;
using XLog;

namespace BRITEVEX.BlastGame.UI.ProgressPanel
{
    [SceneResource("BlastGame/ProgressPanel/sceneProgressPanel@.object")]
    public class BlastGameProgressPanel : UIControlV3, ILeftSidePanel
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BlastGameProgressPanel");
        /// <summary>
        /// Duration passed to the progress bar animation in UpdateProgress.
        /// </summary>
        private const int ProgressAnimationDuration = 1500;
        /// <summary>
        /// 6 * 1000 = 6000, the GameTimer delay before an open tooltip closes by itself.
        /// </summary>
        private const int TooltipShowDelayMs = 6 * 1000;

        /// <summary>
        /// Resolver bound to this panel with the "plural_day_{0}" pattern, which matches the
        /// plural_day_* text node ids found in InitializeComponents; UpdateTimer uses it to format
        /// the countdown.
        /// </summary>
        private readonly IPluralTextResolver _pluralDayTextResolver;
        /// <summary>
        /// Created once in the constructor and set to null on dispose, which is why
        /// StopTooltipTimer checks it for null.
        /// </summary>
        private GameTimer _tooltipTimer;

        /// <summary>
        /// Latest model; SetData must run before SetProgress or ShowTooltip, because both
        /// dereference it.
        /// </summary>
        private PickGameProgressInfoModel _pickGameProgressInfo;
        /// <summary>
        /// Asset streams keyed by names such as "logoUrl"; a missing key makes
        /// GetImageNodeByAssetName throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Stream> _imageAssetsList;

        /// <summary>
        /// Fraction shown by ShowProgressPercentage, where 1 means complete.
        /// </summary>
        private double _currentProgress;

        public AbstractNode Content => this;

        /// <summary>
        /// The panel's current width, reported through WidthChanged at construction.
        /// </summary>
        public float Offset => BoundingRect.Width;

        public LeftPanelType PanelType => LeftPanelType.BlastGame;
        public PanelShowingMode ShowingMode { get; private set; }
        public bool IsMinimized => false;

        /// <summary>
        /// Every event starts with an empty handler, so it can be raised without a null check even
        /// when nobody subscribed.
        /// </summary>
        public event Action<float> WidthChanged = a => { };
        public event Action<LeftPanelType> TabClicked = a => { };

        public event Action Activated = () => { };
        public event Action Deactivated = () => { };
        public event Action BtnGoToBoardClicked = () => { };
        public event Action BtnShowOfferClicked = () => { };
        public event Action BtnTutorialClicked = () => { };

        /// <summary>
        /// The default handler returns a completed task, so awaiting an invocation with no
        /// subscribers finishes at once.
        /// </summary>
        public event Func<ShowMeModel, Task> ShowMeRequested = a => Task.CompletedTask;

        public BlastGameProgressPanel(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager,
            IPluralTextResolver textResolver) : base(rootNode, contentManager)
        {
            _pluralDayTextResolver = textResolver.InitFromArt(this, "plural_day_{0}");
            // These lambdas and the calls below use scene node fields that InitializeComponents
            // fills, so those must already be set when this body runs.
            _turnomaniaTab.Clicked += () => TabClicked(LeftPanelType.Turnomania);
            _btnGoToBoard.Clicked += () => BtnGoToBoardClicked();
            _btnExtraPick.Clicked += () => BtnShowOfferClicked();
            _btn_info.Clicked += () => BtnTutorialClicked();
            // This button listens to raw touch events rather than Clicked, so
            // BackToWidgetOnTouchEvent decides which touch phase counts.
            _btnBackToWidget.TouchEvent += BackToWidgetOnTouchEvent;
            // Optional buttons start hidden; ShowButton reveals the Turnomania tab and
            // InitializeTutorialButton reveals the info button.
            HideTournamaniaButton();
            HideTutorialButton();
            HideBackToWidgetsButton();
            _tooltipTimer = new GameTimer(TooltipShowDelayMs);
            // Reports the starting width so listeners can lay out around the panel.
            WidthChanged(Offset);
        }

        private void BackToWidgetOnTouchEvent(WidgetNode widgetNode, Monosyne.Events.AbstractTouchEvent arg2)
        {
            // Only the touch-up phase raises TabClicked(BackToWidget); other phases pass through
            // without effect.
            arg2.FilterEvent<Monosyne.Events.UpEvent>(() => {
                TabClicked(LeftPanelType.BackToWidget);
            });
        }

        public void ShowBackToWidgetsButton()
        {
            _btnBackToWidget.Hidden = false;
        }
        
        public void HideBackToWidgetsButton()
        {
            _btnBackToWidget.Hidden = true;
        }

        public void ShowTournamaniaButton()
        {
            _turnomaniaTab.Hidden = false;
        }

        public void HideTournamaniaButton()
        {
            _turnomaniaTab.Hidden = true;
        }

        /// <summary>
        /// In widget mode every request is ignored, so the Turnomania tab cannot return until
        /// HideButton(BackToWidget) resets the mode to Default. Status and BlastGame are no-ops,
        /// and BackToWidget switches the panel into widget mode.
        /// </summary>
        public void ShowButton(LeftPanelType panelType)
        {
            if (ShowingMode == PanelShowingMode.Widget)
            {
                return;
            }
            
            switch (panelType)
            {
                case LeftPanelType.Status:
                case LeftPanelType.BlastGame:
                    break;
                case LeftPanelType.Turnomania:
                    ShowTournamaniaButton();
                    break;
                case LeftPanelType.BackToWidget:
                    SetWidgetMode();
                    break;
            }
        }
        
        /// <summary>
        /// Unlike ShowButton, this is not gated by the showing mode, which lets it leave widget
        /// mode through the BackToWidget case.
        /// </summary>
        public void HideButton(LeftPanelType panelType)
        {
            switch (panelType)
            {
                case LeftPanelType.Status:
                case LeftPanelType.BlastGame:
                    break;
                case LeftPanelType.Turnomania:
                    HideTournamaniaButton();
                    break;
                case LeftPanelType.BackToWidget:
                    HideBackToWidgetsButton();
                    ShowingMode = PanelShowingMode.Default;
                    break;
            }
        }
        
        public void ShowPanel()
        {
            // The node becomes visible first, so the open animation plays on a shown panel.
            Visible = true;
            TransitionAnim_Open();
        }
        
        public void HidePanel()
        {
            Visible = false;
            TransitionAnim_Default();
        }

        /// <summary>
        /// Image nodes are built before SetProgress because it may open the tooltip, whose image
        /// InitTooltip adds. ShowTooltip then runs twice, once inside SetProgress and once here,
        /// but each call first drops the earlier subscriptions, leaving one handler per source.
        /// Returns the panel so calls can be chained.
        /// </summary>
        public BlastGameProgressPanel SetData(PickGameProgressInfoModel pickGameProgressInfo, Dictionary<string, Stream> imageAssetsList)
        {
            _pickGameProgressInfo = pickGameProgressInfo;
            _imageAssetsList = imageAssetsList;
            InitLogo();
            InitExtraPicksIndication();
            InitProgressIcon();
            InitTooltip();
            SetProgress(_pickGameProgressInfo.CurrentProgress);
            ShowTooltip();
            return  this;
        }

        private void SetWidgetMode()
        {
            // Widget mode shows the back button and hides the Turnomania tab, and ShowButton then
            // refuses further changes.
            ShowingMode = PanelShowingMode.Widget;
            ShowBackToWidgetsButton();
            HideTournamaniaButton();
        }

        private void ShowTooltip()
        {
            // The tooltip only appears when nothing has been collected yet; any positive progress
            // leaves it in its current state.
            if (_pickGameProgressInfo.CurrentProgress <= 0)
            {
                // Unsubscribes first so repeated calls never stack handlers on the timer or the
                // touch panel.
                StopTooltipTimer();
                Tooltip_Show();
                _tooltipTimer.Elapsed += OnTooltipTimerElapsed;
                _tooltipTimer.Start();
                // A touch release anywhere on screen also closes the tooltip, not only a touch on
                // the panel.
                Game.Platform.TouchPanel.Up += OnTouchAnywhere;
            }
        }

        private void OnTouchAnywhere(Touch arg1, Touch arg2)
        {
            OnTooltipTimerElapsed();
        }

        /// <summary>
        /// Shared close path for the timer and the touch: it unsubscribes both, so whichever fires
        /// first ends the tooltip and the other no longer reaches it.
        /// </summary>
        private void OnTooltipTimerElapsed()
        {
            StopTooltipTimer();
            Tooltip_Hide();
        }

        private void StopTooltipTimer()
        {
            Game.Platform.TouchPanel.Up -= OnTouchAnywhere;
            // The timer is null after Dispose, so only the touch handler is removed then.
            if (_tooltipTimer != null)
            {
                _tooltipTimer.Stop();
                _tooltipTimer.Elapsed -= OnTooltipTimerElapsed;
            }
        }

        /// <summary>
        /// SetValues(0, 0, 1) resets the bar numeric before a value on a 0 to 1 scale is applied.
        /// The completed flag outranks the argument: with currentProgress 0.4 and
        /// IsProgressCompleted true, the bar shows 1 and the complete state, while _currentProgress
        /// keeps 0.4, so ShowProgressPercentage prints "40%".
        /// </summary>
        public void SetProgress(float currentProgress)
        {
            GameProgress_Active();
            _progressBar.Numeric.SetValues(0, 0, 1);
            _currentProgress = currentProgress;
            if (_pickGameProgressInfo.IsProgressCompleted)
            {
                _progressBar.Numeric.Value = 1;
                GameProgress_Complete();
            }
            else
            {
                _progressBar.Numeric.Value = currentProgress;
            }
            // The tooltip is re-evaluated against the model, not against the argument.
            ShowTooltip();
        }

        private void InitProgressIcon()
        {
            // Each Init method builds a new image node from one named stream and adds it under its
            // container.
            var iconImage = GetImageNodeByAssetName("progressIconUrl");
            _renderTargetIcon.AddChild(iconImage);
        }

        private void InitTooltip()
        {
            var tooltipImage = GetImageNodeByAssetName("progressPanelTooltipUrl");
            _progressTooltipMessage.AddChild(tooltipImage);
        }

        private void InitExtraPicksIndication()
        {
            var extraPickIcon = GetImageNodeByAssetName("extraPickIconUrl");
            _extraPickIndication.AddChild(extraPickIcon);
            SetExtraPicksAmount(_pickGameProgressInfo.ExtraPicksAmount);
        }

        /// <summary>
        /// Replaces the model and refreshes the count and the bar without rebuilding the image
        /// nodes that SetData created.
        /// </summary>
        public void UpdatePanel(PickGameProgressInfoModel progressInfo)
        {
            _pickGameProgressInfo = progressInfo;
            SetExtraPicksAmount(_pickGameProgressInfo.ExtraPicksAmount);
            SetProgress(_pickGameProgressInfo.CurrentProgress);
        }

        public void SetExtraPicksAmount(int extraPicksAmount)
        {
            _pickNumber.TextLineRenderer.Text = extraPicksAmount.ToString();
        }

        private void InitLogo()
        {
            var logoImage = GetImageNodeByAssetName("logoUrl");
            _logoContainer.AddChild(logoImage);
        }

        /// <summary>
        /// The node receives the same stream object held in the dictionary under assetName.
        /// </summary>
        private ImageStreamNode GetImageNodeByAssetName(string assetName)
        {
            var streamLogo = _imageAssetsList[assetName];
            var imageNode = new ImageStreamNode(Game);
            imageNode.SetStream(streamLogo);
            return imageNode;
        }

        public void UpdateTimer(TimeSpan timeLeft)
        {
            // The remaining time is passed as ticks, and the day word comes from the plural
            // resolver.
            _timer.TextLineRenderer.Text = TimeFormatter.FormatTimeToEnd(timeLeft.Ticks, _pluralDayTextResolver);
        }
        
        public async Task UpdateProgress(PickGameProgressMessageModel progressMessage)
        {
            // Fraction reached: for example, Progress 30 and Target 100 give 0.3.
            var progress = progressMessage.Progress / progressMessage.Target;
            // The bar only animates forward: with the bar at 0.2 and a new fraction of 0.3 it runs
            // from 0.2 to 0.3, while an equal or lower fraction skips the animation and the bar
            // stays where it is.
            if (progress - _progressBar.Numeric.Value > 0)
            {
                Log.Info(
                    $"{nameof(UpdateProgress)} : Start updating progress - to currentValue = {progressMessage.Progress} from totalValue = {progressMessage.Target}");
                // Each step is awaited in turn, so the collect effect, the shimmer, the item
                // animation and then the bar animation run in sequence.
                await _itemCollect.PostStateMachineEventAsync("on");
                Shimer_Start();
                await _itemProgression.PostStateMachineEventAsync("animation");
                var action = _progressBar.GetAnimateProgressBarValueAction(_progressBar.Numeric.Value, (float) progress,
                    ProgressAnimationDuration);
                await _progressBar.StartActionAsync(action);
                // Stored only after the animation finishes, so ShowProgressPercentage reports the
                // old value while the bar is still moving.
                _currentProgress = progress;
                Log.Info("Progress updating finished");
            }

            // Checked separately from the animation, so reaching the target posts "complete" even
            // when the bar was already full and nothing animated.
            if (progressMessage.Target <= progressMessage.Progress)
            {
                await _gameProgress.PostStateMachineEventAsync("complete");
            }
        }

        public void Deactivate()
        {
            // Only raises Deactivated; the panel's visibility and state are left unchanged.
            Deactivated();
        }

        public void InitializeTutorialButton()
        {
            // Shows the info button and switches the text group to its info layout, the reverse of
            // HideTutorialButton.
            _btn_info.Hidden = false;
            Group_InfoOn();
        }

        private void HideTutorialButton()
        {
            _btn_info.Hidden = true;
            Group_InfoOff();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup drops the timer and touch-panel subscriptions and the back button
            // handler, so no callback reaches a disposed panel.
            if (disposing)
            {
                StopTooltipTimer();
                _tooltipTimer = null;
                _btnBackToWidget.TouchEvent -= BackToWidgetOnTouchEvent;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// True when the bar value is 1 or higher, as set by a completed model or a finished
        /// animation.
        /// </summary>
        public bool IsProgressBarFull => _progressBar.Numeric.Value >= 1;

        public void ShowProgressPercentage()
        {
            // For example, 0.456 gives 45.6, truncated to 45 and shown as "45%". The text replaces
            // the countdown in the same node until UpdateTimer writes it again.
            _timer.TextLineRenderer.Text = Math.Truncate(_currentProgress * 100).ToString ("F0", CultureInfo.InvariantCulture) + "%";
        }

        
        /// <summary>
        /// Each wrapper posts one named event to a scene state machine; the names must match the
        /// states defined in the scene asset.
        /// </summary>
        public void TransitionAnim_Default() { _transitionAnim.PostStateMachineEvent("default"); }
        public void TransitionAnim_Open() { _transitionAnim.PostStateMachineEvent("open"); }
        public void TransitionAnim_Close() { _transitionAnim.PostStateMachineEvent("close"); }
        public void TurnomaniaTab_Up() { _turnomaniaTab.PostStateMachineEvent("up"); }
        public void BtnBackToWidget_Up() { _btnBackToWidget.PostStateMachineEvent("up"); }
        public void GameProgress_Active() { _gameProgress.PostStateMachineEvent("active"); }
        public void GameProgress_Complete() { _gameProgress.PostStateMachineEvent("complete"); }
        public void Shimer_Hide() { _shimer.PostStateMachineEvent("hide"); }
        public void Shimer_Start() { _shimer.PostStateMachineEvent("start"); }
        public void ProgressBarItemProgression_Static() { _progressBarItemProgression.PostStateMachineEvent("static"); }
        public void ProgressBarItemProgression_Animation() { _progressBarItemProgression.PostStateMachineEvent("animation"); }
        public void ItemProgression_Static() { _itemProgression.PostStateMachineEvent("static"); }
        public void ItemProgression_Animation() { _itemProgression.PostStateMachineEvent("animation"); }
        public void BtnExtraPick_Up() { _btnExtraPick.PostStateMachineEvent("up"); }
        public void Tooltip_Hide() { _tooltip.PostStateMachineEvent("hide"); }
        public void Tooltip_Show() { _tooltip.PostStateMachineEvent("show"); }
        public void ItemCollect_Off() { _itemCollect.PostStateMachineEvent("off"); }
        public void ItemCollect_On() { _itemCollect.PostStateMachineEvent("on"); }
        public void Group_InfoOn() { _group.PostStateMachineEvent("infoOn"); }
        public void Group_InfoOff() { _group.PostStateMachineEvent("infoOff"); }
        public void Btn_info_Up() { _btn_info.PostStateMachineEvent("up"); }
        public void BtnGoToBoard_Up() { _btnGoToBoard.PostStateMachineEvent("up"); }
        /// <summary>
        /// Lookups are scoped to parents found earlier, so parents must be resolved before their
        /// children. The two "ItemProgression" ids sit under different parents and resolve to
        /// separate nodes.
        /// </summary>
        protected override void InitializeComponents()
        {
            _transitionAnim = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("transitionAnim");
            _turnomaniaTab = _transitionAnim.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("turnomaniaTab");
            _btnBackToWidget = _transitionAnim.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("BtnBackToWidget");

            _gameProgress = _transitionAnim.FindById<Monosyne.Scene.V3.ControlNode>("gameProgress");
            _btnExtraPick = _transitionAnim.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnExtraPick");
            _pickNumber = _transitionAnim.FindById<Monosyne.Scene.V3.BitmapTextNode>("pickNumber");
            _tooltip = _transitionAnim.FindById<Monosyne.Scene.V3.ControlNode>("tooltip");
            _itemCollect = _transitionAnim.FindById<Monosyne.Scene.V3.ControlNode>("itemCollect");
            _renderTargetIcon = _transitionAnim.FindById<Monosyne.Scene.V3.RenderTargetNode>("RenderTargetIcon");
            _group = _transitionAnim.FindById<Monosyne.Scene.V3.ControlNode>("group");

            _progressBar = _gameProgress.FindById<Monosyne.Scene.V3.Widgets.ProgressBarNode>("ProgressBar");
            _itemProgression = _gameProgress.FindById<Monosyne.Scene.V3.ControlNode>("ItemProgression");

            _extraPickIndication = _btnExtraPick.FindById<Monosyne.Scene.V3.ColorCorrectionNode>("ExtraPickIndication");

            _progressTooltipMessage = _tooltip.FindById<Monosyne.Scene.V3.ContainerNode>("progressTooltipMessage");

            _texts = _group.FindById<Monosyne.Scene.V3.ContainerNode>("texts");
            _timer = _group.FindById<Monosyne.Scene.V3.BitmapTextNode>("timer");
            _btn_info = _group.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_info");
            _btnGoToBoard = _group.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnGoToBoard");

            _shimer = _progressBar.FindById<Monosyne.Scene.V3.ControlNode>("Shimer");
            _progressBarItemProgression = _progressBar.FindById<Monosyne.Scene.V3.ControlNode>("ItemProgression");

            _plural_day_zero = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("plural_day_zero");
            _plural_day_one = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("plural_day_one");
            _plural_day_two = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("plural_day_two");
            _plural_day_few = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("plural_day_few");
            _plural_day_many = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("plural_day_many");
            _plural_day_other = _texts.FindById<Monosyne.Scene.V3.BitmapTextNode>("plural_day_other");

            _logoContainer = _btnGoToBoard.FindById<Monosyne.Scene.V3.ContainerNode>("logoContainer");

            base.InitializeComponents();
        }
        /// <summary>
        /// Texts for each plural day form, read from the scene's text nodes.
        /// </summary>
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

        /// <summary>
        /// Scene nodes assigned by InitializeComponents; all remain null until it runs.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _transitionAnim;
        public Monosyne.Scene.V3.Widgets.ButtonNode _turnomaniaTab;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnBackToWidget;
        public Monosyne.Scene.V3.ControlNode _gameProgress;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnExtraPick;
        public Monosyne.Scene.V3.BitmapTextNode _pickNumber;
        public Monosyne.Scene.V3.ControlNode _tooltip;
        public Monosyne.Scene.V3.ControlNode _itemCollect;
        public Monosyne.Scene.V3.RenderTargetNode _renderTargetIcon;
        public Monosyne.Scene.V3.ControlNode _group;
        public Monosyne.Scene.V3.Widgets.ProgressBarNode _progressBar;
        public Monosyne.Scene.V3.ControlNode _itemProgression;
        public Monosyne.Scene.V3.ColorCorrectionNode _extraPickIndication;
        public Monosyne.Scene.V3.ContainerNode _progressTooltipMessage;
        public Monosyne.Scene.V3.ContainerNode _texts;
        public Monosyne.Scene.V3.BitmapTextNode _timer;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btn_info;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnGoToBoard;
        public Monosyne.Scene.V3.ControlNode _shimer;
        public Monosyne.Scene.V3.ControlNode _progressBarItemProgression;
        public Monosyne.Scene.V3.BitmapTextNode _plural_day_zero;
        public Monosyne.Scene.V3.BitmapTextNode _plural_day_one;
        public Monosyne.Scene.V3.BitmapTextNode _plural_day_two;
        public Monosyne.Scene.V3.BitmapTextNode _plural_day_few;
        public Monosyne.Scene.V3.BitmapTextNode _plural_day_many;
        public Monosyne.Scene.V3.BitmapTextNode _plural_day_other;
        public Monosyne.Scene.V3.ContainerNode _logoContainer;
    }
}
