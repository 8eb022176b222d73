/*
 * Drives a left-side progress panel for adventure machines: up to three achievement slots, each
 * with a description plate, a progress ball, a progress bar and a foam overlay, plus a power-up
 * area with a price button, a tooltip and a countdown timer. Scene nodes are looked up by id in
 * InitializeComponents, and the constructor then groups them into per-slot view objects and wires
 * button touches to events. Callers push text, values and power-up state through the public
 * setters. Most visible changes are made by posting named events to scene state machines. On
 * initialize the panel reports its width and follows game-orientation messages from the event bus
 * until deinitialized.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core.Utils;
using EventBus;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.LeftSideBar;

namespace BRITEVEX.Adventures.View.Machine
{
    /// <summary>
    /// Binds the control to its scene file; the panel acts as a left-side panel, a power-up
    /// progress panel and a view item that accepts custom assets.
    /// </summary>
    [SceneResource("Adventures/MachinesProgress/sceneProgress@.object", ScreenConstructor.CenterZoom,
        SceneVersion.V10)]
    public class AdventuresProgressPanel : UIControlV3, ILeftSidePanel, IAdventurePowerUpProgressPanel, ICustomizableViewItem
    {
        #region events

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscriber never hits a
        /// null delegate.
        /// </summary>
        public event Action<float> WidthChanged = a => { };
        public event Action<LeftPanelType> TabClicked = a => { };
        public event Action Activated = () => { };
        public event Action Deactivated = () => { };
        public event Action PurchasePowerUpClicked = () => { };
        public event Func<ShowMeModel, System.Threading.Tasks.Task> ShowMeRequested = a => Task.CompletedTask;

        #endregion

        /// <summary>
        /// Upper bound checked by the per-slot setters; it matches the three slots built in
        /// InitAchievementObjects and the three mission switchers.
        /// </summary>
        private const int MaxAchievementsAmount = 3;

        /// <summary>
        /// True when the screen ratio is below 3:2; fixed at construction and never updated on
        /// later orientation changes.
        /// </summary>
        private readonly bool _isNarrowAspect;
        /// <summary>
        /// Indexed 0 to 2 by SetAchievementCount through SwitchPanelView; one array drives the
        /// plain panel, the other the power-up panel.
        /// </summary>
        private readonly System.Action[] _panelViewSwitchers;
        private readonly System.Action[] _panelViewSwitchersPoweredUp;
        private readonly AchievementViewObject[] _achievementObjects;
        private readonly IEventBusService _busService;

        /// <summary>
        /// Tracks whether the achievement descriptions are folded; ToggleAchievements flips it and
        /// picks the back or forward animation from it.
        /// </summary>
        private bool _isDescriptionsCollapsed;
        /// <summary>
        /// Chooses between plain and power-up variants of the show, toggle and panel-switch
        /// animations; it is read at the moment those run, not replayed when it changes.
        /// </summary>
        private bool _isPowerUpAvailable;
        /// <summary>
        /// Starts empty so OnDeinitialize can dispose safely even if OnInitialize never subscribed.
        /// </summary>
        private IDisposable[] _tokens = new IDisposable[0];

        /// <summary>
        /// Maps a custom asset key to the action that applies the loaded stream or text; only the
        /// graphic map gets an entry here, and the text map stays empty.
        /// </summary>
        private Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        private Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        public AbstractNode Content
        {
            // The panel itself is the node that the side bar hosts.
            get { return this; }
        }

        /// <summary>
        /// Width captured in OnInitialize and reused when orientation changes bring the panel back.
        /// </summary>
        public float Offset { get; private set; }

        public LeftPanelType PanelType
        {
            get { return LeftPanelType.info; }
        }

        public PanelShowingMode ShowingMode { get; set; }

        public bool IsMinimized
        {
            get { return false; }
        }

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return this._customTextsAssetsHandlers; }
        }

        /// <summary>
        /// The body reads scene node fields, so InitializeComponents must have filled them before
        /// these lines run.
        /// </summary>
        public AdventuresProgressPanel(ContainerNode rootNode,
            IHierarchicContentManager contentManager, ScreenSettings screenController,
            IEventBusService busService) : base(rootNode, contentManager)
        {
            _busService = busService;
            // Example: a 4:3 screen (about 1.33) is below 3:2 (1.5), so the panel counts as
            // narrow, starts with descriptions collapsed and reports zero width.
            _isNarrowAspect = !(screenController.ScreenRatio.Ratio >= AspectRatio.Aspect3X2.Ratio);
            _isDescriptionsCollapsed = _isNarrowAspect;

            // Both the arrow and the achievement button fold or unfold the descriptions through
            // the same toggle.
            _btnArrow.Clicked += ToggleAchievements;
            _btnAchievement.Clicked += ToggleAchievements;

            _achievementObjects = InitAchievementObjects();
            _panelViewSwitchers = InitPanelSwitchers();
            _panelViewSwitchersPoweredUp = InitPoweredUpPanelSwitchers();
            // All three slots start with ball and plate in their "off" state; SetAchievementText
            // later turns a slot's plate on.
            HideAllAchievements();

            // Touches are filtered by kind: the back button reacts to the release, the buy button
            // and timer to a tap.
            _btnBackToWidget.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(() => TabClicked(LeftPanelType.info_right));
            _buyButton.TouchEvent += (w, e) => e.FilterEvent<TapEvent>(PurchasePowerUpClicked);
            // Tapping the running timer shows the same tooltip as ShowPowerUpTooltip.
            _timerTouch.TouchEvent += (w, e) => e.FilterEvent<TapEvent>(PowerUpTooltip_TooltipShow);

            _btnBackToWidget.Hidden = true;

            // The "header_logo" asset stream becomes an image inside the logo container, added
            // with the Dispose remove mode.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                { "header_logo", x => x.AddCustomImage(_logoContainer, ComponentRemoveMode.Dispose) },
            };
        }

        #region public methods

        /// <summary>
        /// Indices of three or more are ignored and return an already completed task; otherwise the
        /// returned task belongs to the posted "complete" event on that slot's ball.
        /// </summary>
        public Task CompleteAchievement(int achievementIndex)
        {
            return achievementIndex >= MaxAchievementsAmount
                ? TaskUtils.CompletedTask
                : _achievementObjects[achievementIndex].ProgressBall.PostStateMachineEventAsync(
                    "complete");
        }

        public void SetPowerUpDuration(int durationSec)
        {
            // The duration is shown in whole minutes with Math.Round's default to-even rounding:
            // 90 s gives 1.5 and shows "2", but 150 s gives 2.5 and shows "2" as well.
            _boosterDurationTxt.TextLineRenderer.Text =
                Math.Round(durationSec/60d).ToString(CultureInfo.InvariantCulture);
        }

        public void ShowPowerUpTooltip()
        {
            PowerUpTooltip_TooltipShow();
        }

        /// <summary>
        /// Sets the flag only; nothing is redrawn until a show, toggle or count call reads it.
        /// </summary>
        public void SetPowerUpAvailable(bool value)
        {
            _isPowerUpAvailable = value;
        }

        public void ShowPowerUpTimer()
        {
            // The timer is shown and the power-up container is moved back to its "deault" state,
            // in that order.
            PowerUpTimer_ShowTimer();
            PowerUpContainer_Deault();
        }

        public void HidePowerUpTimer()
        {
            PowerUpTimer_Default();
        }

        public void SetPowerUpPrice(double price)
        {
            // The container is switched to its static button state before the price text is
            // written.
            PowerUpContainer_ButtonStatic();
            _priceTxt.TextLineRenderer.Text = $"{price.ToCommaSeparatedString()}";
        }

        public void HidePowerUpButton()
        {
            // Clearing the flag makes later show, toggle and panel-switch calls use the plain
            // animations.
            PowerUpContainer_Deault();
            _isPowerUpAvailable = false;
        }

        public void UpdateRemainingPowerUpTime(TimeSpan newTime)
        {
            // The "mm\:ss" format prints only the minutes component, so 1 h 05 m 30 s shows
            // "05:30".
            _powerUpTxt.TextLineRenderer.Text = newTime.ToString(@"mm\:ss");
        }

        public void SetPowerUpOnProgress(int achievementIndex, bool isActive)
        {
            // Indices of three or more are dropped without effect.
            if (!(achievementIndex < MaxAchievementsAmount))
            {
                return;
            }

            var achievementObject = _achievementObjects[achievementIndex];
            // The lightning variant of the progress animation marks an active power-up.
            var commandName = isActive ? "progressAnimationLightnings" : "progressAnimation";
            achievementObject.ProgressBall.StateMachine.SendEvent(new ParamEvent<string>(commandName));
        }

        /// <summary>
        /// Fills a slot's description, restarts its ball animation like SetPowerUpOnProgress, turns
        /// the description plate on and hides the foam overlay.
        /// </summary>
        public void SetAchievementText(int achievementIndex, string achievmentText, bool isPowerUpActive)
        {
            if (!(achievementIndex < MaxAchievementsAmount))
            {
                return;
            }

            var achievementObject = _achievementObjects[achievementIndex];
            achievementObject.AchievementDescription.TextBlockRenderer.Text = achievmentText;
            var commandName = isPowerUpActive ? "progressAnimationLightnings" : "progressAnimation";
            achievementObject.ProgressBall.StateMachine.SendEvent(new ParamEvent<string>(commandName));

            achievementObject.ProgressDescPlate.StateMachine.SendEvent(new ParamEvent<string>("on"));
            achievementObject.ProgressFoam.Visible = false;
        }

        public void SetAchievementValue(int achievementIndex, string value, double progress)
        {
            if (!(achievementIndex < MaxAchievementsAmount))
            {
                return;
            }

            _achievementObjects[achievementIndex].AchievementValue.TextLineRenderer.Text = value;
            // The progress value is narrowed from double to float for the bar; the text value is
            // shown as given.
            _achievementObjects[achievementIndex].ProgressBar.Numeric.Value = (float)progress;
        }

        public void StartShowAnimation()
        {
            // The power-up flag decides which entry animation plays, so SetPowerUpAvailable must
            // come first for the power-up look.
            if (_isPowerUpAvailable)
            {
                ProgressAnimation_ShowPowerUp();
            }
            else
            {
                ProgressAnimation_Show();
            }
        }

        public float GetWidth()
        {
            // Narrow screens report zero width so the panel takes no horizontal room; wide ones
            // report the bounding width of the sizing node.
            return _isNarrowAspect ? 0 : _size_object.BoundingRect.Width;
        }

        #endregion

        #region private methods

        private void HideAllAchievements()
        {
            // Sends "off" to the ball and plate of every slot; text and progress values are left
            // as they were.
            foreach (var obj in _achievementObjects)
            {
                obj.ProgressBall.StateMachine.SendEvent(new ParamEvent<string>("off"));
                obj.ProgressDescPlate.StateMachine.SendEvent(new ParamEvent<string>("off"));
            }
        }

        public void StartProgress(int plateIndex)
        {
            // Shows the foam overlay on one slot; plateIndex is used directly as an array index
            // with no range check here.
            _achievementObjects[plateIndex].ProgressFoam.Visible = true;
        }

        public void EndProgress(int plateIndex)
        {
            _achievementObjects[plateIndex].ProgressFoam.Visible = false;
        }

        public void SetAchievementCount(int count)
        {
            // Narrow screens skip the panel layout switch entirely.
            if (!_isNarrowAspect)
            {
                // Maps a count to a switcher index clamped to 0..2: a count of 0 or 1 gives index
                // 0 (mission_1), 2 gives 1, and 3 or more, such as 5, gives 2 (mission_3).
                var fixedNumber = Math.Max(0, Math.Min(count - 1, 2));
                SwitchPanelView(fixedNumber);
            }
        }

        public void ShowPanel()
        {
            // Both the control and its inner panel node are toggled together.
            Visible = true;
            _panel.Visible = true;
        }

        public void HidePanel()
        {
            Visible = false;
            _panel.Visible = false;
        }

        public void ShowButton(LeftPanelType panelType)
        {
            // Only the info_right type swaps buttons: the back button replaces the arrow; other
            // types change nothing.
            if (panelType == LeftPanelType.info_right)
            {
                _btnBackToWidget.Hidden = false;
                _btnArrow.Hidden = true;
            }
        }

        public void HideButton(LeftPanelType panelType)
        {
            // Reverses ShowButton for info_right by restoring the arrow and hiding the back
            // button.
            if (panelType == LeftPanelType.info_right)
            {
                _btnBackToWidget.Hidden = true;
                _btnArrow.Hidden = false;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // The width is read after base initialization and raised at once so listeners can
            // reserve space.
            Offset = GetWidth();
            WidthChanged?.Invoke(Offset);
            // The subscription token is kept so OnDeinitialize can end it.
            _tokens = new[]
            {
                _busService.Subscribe<GameOrientation>("BRITEVEX.Machines:MachinesActivity",
                    "GameOrientationChanged", OnChangeOrientation),
            };
        }

        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();
            // Ends the orientation subscription, so no orientation message reaches the panel after
            // deinitialization.
            _tokens.DisposeAll();
        }

        private void OnChangeOrientation(GameOrientation orientation)
        {
            // Horizontal orientation shows the inner panel, any other hides it.
            var isHorisontalScreen = orientation == GameOrientation.Horizontal;
            // Acts only on a real change, so repeated messages with the same orientation raise no
            // width events.
            if (_panel.Visible != isHorisontalScreen)
            {
                _panel.Visible = isHorisontalScreen;
                // Reports the stored width when the panel reappears and zero when it hides.
                WidthChanged?.Invoke(isHorisontalScreen ? Offset : 0f);
            }
        }

        private void ToggleAchievements()
        {
            // The flag is flipped first, so the branch reflects the new state: becoming collapsed
            // plays "back", becoming expanded plays "forward", each in its power-up variant when
            // the flag is set.
            _isDescriptionsCollapsed = !_isDescriptionsCollapsed;
            if (_isDescriptionsCollapsed)
            {
                if (_isPowerUpAvailable)
                {
                    ProgressAnimation_BackPowerUp();
                }
                else
                {
                    ProgressAnimation_Back();
                }
            }
            else
            {
                if (_isPowerUpAvailable)
                {
                    ProgressAnimation_ForwardPowerUp();
                }
                else
                {
                    ProgressAnimation_Forward();
                }
            }
        }

        private void SwitchPanelView(int switcherIndex)
        {
            // The index must be 0 to 2, since both switcher arrays hold three actions.
            if (_isPowerUpAvailable)
            {
                _panelViewSwitchersPoweredUp[switcherIndex]();
            }
            else
            {
                _panelViewSwitchers[switcherIndex]();
            }
        }

        private System.Action[] InitPanelSwitchers()
        {
            return new System.Action[]
            {
                Panel_Mission1,
                Panel_Mission2,
                Panel_Mission3,
            };
        }

        private System.Action[] InitPoweredUpPanelSwitchers()
        {
            return new System.Action[]
            {
                PanelPowerUp_Mission1,
                PanelPowerUp_Mission2,
                PanelPowerUp_Mission3,
            };
        }

        /// <summary>
        /// Slot i is built from the nodes under text_i and progress_i, so achievement index 0 maps
        /// to the "_0" nodes.
        /// </summary>
        private AchievementViewObject[] InitAchievementObjects()
        {
            return new[]
            {
                new AchievementViewObject(this._text_0, this._progress_0, this._progress_0ProgressBarfoam,
                    this._progress_0ProgressBar, this._text_0txtMission, this._progress_0ProgressBarTxtProgress),
                new AchievementViewObject(this._text_1, this._progress_1, this._progress_1ProgressBarfoam,
                    this._progress_1ProgressBar, this._text_1txtMission, this._progress_1ProgressBarTxtProgress),
                new AchievementViewObject(this._text_2, this._progress_2, this._progress_2ProgressBarfoam,
                    this._progress_2ProgressBar, this._text_2txtMission, this._progress_2ProgressBarTxtProgress),
            };
        }

        /// <summary>
        /// Groups the six scene nodes of one achievement slot so the setters can address a slot by
        /// index.
        /// </summary>
        protected sealed class AchievementViewObject
        {
            public readonly ControlNode ProgressDescPlate;
            public readonly ControlNode ProgressBall;
            public readonly ContainerNode ProgressFoam;
            public readonly ProgressBarNode ProgressBar;
            public readonly MultilineBitmapTextNode AchievementDescription;
            public readonly BitmapTextNode AchievementValue;

            public AchievementViewObject(ControlNode progressDescPlate, ControlNode progressBall,
                ContainerNode progressFoam, ProgressBarNode progressBar, MultilineBitmapTextNode description,
                BitmapTextNode value)
            {
                this.ProgressDescPlate = progressDescPlate;
                this.ProgressBall = progressBall;
                this.ProgressFoam = progressFoam;
                this.ProgressBar = progressBar;
                this.AchievementDescription = description;
                this.AchievementValue = value;
            }
        }

        #endregion

        #region SceneMethods

        /// <summary>
        /// Each scene method below posts one named event to one scene node's state machine; the
        /// names must match those defined in the scene file.
        /// </summary>
        public void ProgressAnimation_Default()
        {
            this._progressAnimation.PostStateMachineEvent("default");
        }

        public void ProgressAnimation_Show()
        {
            this._progressAnimation.PostStateMachineEvent("show");
        }

        public void ProgressAnimation_Forward()
        {
            this._progressAnimation.PostStateMachineEvent("forward");
        }

        public void ProgressAnimation_Back()
        {
            this._progressAnimation.PostStateMachineEvent("back");
        }

        /// <summary>
        /// The power-up variants of show, forward and back are chosen by the show and toggle logic
        /// when a power-up is available.
        /// </summary>
        public void ProgressAnimation_ShowPowerUp()
        {
            this._progressAnimation.PostStateMachineEvent("showPowerUp");
        }

        public void ProgressAnimation_ForwardPowerUp()
        {
            this._progressAnimation.PostStateMachineEvent("forwardPowerUp");
        }

        public void ProgressAnimation_BackPowerUp()
        {
            this._progressAnimation.PostStateMachineEvent("backPowerUp");
        }

        /// <summary>
        /// Called through the plain switcher array; the power-up panel has its own set below.
        /// </summary>
        public void Panel_Mission1()
        {
            this._panel.PostStateMachineEvent("mission_1");
        }

        public void Panel_Mission2()
        {
            this._panel.PostStateMachineEvent("mission_2");
        }

        public void Panel_Mission3()
        {
            this._panel.PostStateMachineEvent("mission_3");
        }

        public void Text_2_On()
        {
            this._text_2.PostStateMachineEvent("on");
        }

        public void Text_2_Off()
        {
            this._text_2.PostStateMachineEvent("off");
        }

        public void Text_1_On()
        {
            this._text_1.PostStateMachineEvent("on");
        }

        public void Text_1_Off()
        {
            this._text_1.PostStateMachineEvent("off");
        }

        public void Text_0_On()
        {
            this._text_0.PostStateMachineEvent("on");
        }

        public void Text_0_Off()
        {
            this._text_0.PostStateMachineEvent("off");
        }

        /// <summary>
        /// The per-slot progress, text and arrow methods address a fixed slot directly and bypass
        /// the index guard used by the public setters.
        /// </summary>
        public void Progress_2_ProgressAnimation()
        {
            this._progress_2.PostStateMachineEvent("progressAnimation");
        }

        public void Progress_2_ProgressAnimationLightnings()
        {
            this._progress_2.PostStateMachineEvent("progressAnimationLightnings");
        }

        public void Progress_2_Complete()
        {
            this._progress_2.PostStateMachineEvent("complete");
        }

        public void Progress_2_Off()
        {
            this._progress_2.PostStateMachineEvent("off");
        }

        public void Progress_2arrows_Forward()
        {
            this._progress_2arrows.PostStateMachineEvent("forward");
        }

        public void Progress_2arrows_Back()
        {
            this._progress_2arrows.PostStateMachineEvent("back");
        }

        public void Progress_1_ProgressAnimation()
        {
            this._progress_1.PostStateMachineEvent("progressAnimation");
        }

        public void Progress_1_ProgressAnimationLightnings()
        {
            this._progress_1.PostStateMachineEvent("progressAnimationLightnings");
        }

        public void Progress_1_Complete()
        {
            this._progress_1.PostStateMachineEvent("complete");
        }

        public void Progress_1_Off()
        {
            this._progress_1.PostStateMachineEvent("off");
        }

        public void Progress_1arrows_Forward()
        {
            this._progress_1arrows.PostStateMachineEvent("forward");
        }

        public void Progress_1arrows_Back()
        {
            this._progress_1arrows.PostStateMachineEvent("back");
        }

        public void Progress_0_ProgressAnimation()
        {
            this._progress_0.PostStateMachineEvent("progressAnimation");
        }

        public void Progress_0_ProgressAnimationLightnings()
        {
            this._progress_0.PostStateMachineEvent("progressAnimationLightnings");
        }

        public void Progress_0_Complete()
        {
            this._progress_0.PostStateMachineEvent("complete");
        }

        public void Progress_0_Off()
        {
            this._progress_0.PostStateMachineEvent("off");
        }

        public void Progress_0arrows_Forward()
        {
            this._progress_0arrows.PostStateMachineEvent("forward");
        }

        public void Progress_0arrows_Back()
        {
            this._progress_0arrows.PostStateMachineEvent("back");
        }

        public void BtnArrow_NoSoundHover()
        {
            this._btnArrow.PostStateMachineEvent("noSoundHover");
        }

        public void BtnArrow_YesSoundHover()
        {
            this._btnArrow.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnArrow_Up()
        {
            this._btnArrow.PostStateMachineEvent("up");
        }

        public void BtnBackToWidget_NoSoundHover()
        {
            this._btnBackToWidget.PostStateMachineEvent("noSoundHover");
        }

        public void BtnBackToWidget_YesSoundHover()
        {
            this._btnBackToWidget.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnBackToWidget_Up()
        {
            this._btnBackToWidget.PostStateMachineEvent("up");
        }

        public void BtnAchievement_NoSoundHover()
        {
            this._btnAchievement.PostStateMachineEvent("noSoundHover");
        }

        public void BtnAchievement_YesSoundHover()
        {
            this._btnAchievement.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnAchievement_Up()
        {
            this._btnAchievement.PostStateMachineEvent("up");
        }

        public void PowerUpTooltip_Default()
        {
            this._powerUpTooltip.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Triggered by ShowPowerUpTooltip and by tapping the timer.
        /// </summary>
        public void PowerUpTooltip_TooltipShow()
        {
            this._powerUpTooltip.PostStateMachineEvent("tooltipShow");
        }

        /// <summary>
        /// Posts "deault", the state name used by the scene for this container.
        /// </summary>
        public void PowerUpContainer_Deault()
        {
            this._powerUpContainer.PostStateMachineEvent("deault");
        }

        /// <summary>
        /// Used by SetPowerUpPrice before writing the price.
        /// </summary>
        public void PowerUpContainer_ButtonStatic()
        {
            this._powerUpContainer.PostStateMachineEvent("buttonStatic");
        }

        public void BuyButton_NoSoundHover()
        {
            this._buyButton.PostStateMachineEvent("noSoundHover");
        }

        public void BuyButton_YesSoundHover()
        {
            this._buyButton.PostStateMachineEvent("yesSoundHover");
        }

        public void BuyButton_Up()
        {
            this._buyButton.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Called through the power-up switcher array when a power-up is available.
        /// </summary>
        public void PanelPowerUp_Mission1()
        {
            this._panelPowerUp.PostStateMachineEvent("mission_1");
        }

        public void PanelPowerUp_Mission2()
        {
            this._panelPowerUp.PostStateMachineEvent("mission_2");
        }

        public void PanelPowerUp_Mission3()
        {
            this._panelPowerUp.PostStateMachineEvent("mission_3");
        }

        public void PowerUpTimer_Default()
        {
            this._powerUpTimer.PostStateMachineEvent("default");
        }

        public void PowerUpTimer_ShowTimer()
        {
            // The event name "ShowTimer" is capitalized, unlike the other events posted here.
            this._powerUpTimer.PostStateMachineEvent("ShowTimer");
        }

        #endregion
        /// <summary>
        /// Lookups run in order because child nodes are searched under parents found earlier, for
        /// example the price text under the buy button and the foam under each progress bar; base
        /// initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            this._progressAnimation = _sceneObject.FindById<ControlNode>("progressAnimation");
            this._panel = _progressAnimation.FindById<ControlNode>("panel");
            this._text_2 = _progressAnimation.FindById<ControlNode>("text_2");
            this._text_1 = _progressAnimation.FindById<ControlNode>("text_1");
            this._text_0 = _progressAnimation.FindById<ControlNode>("text_0");
            this._progress_2 = _progressAnimation.FindById<ControlNode>("progress_2");
            this._progress_1 = _progressAnimation.FindById<ControlNode>("progress_1");
            this._progress_0 = _progressAnimation.FindById<ControlNode>("progress_0");
            this._btnArrow = _progressAnimation.FindById<ButtonNode>("BtnArrow");
            this._btnBackToWidget = _progressAnimation.FindById<ButtonNode>("BtnBackToWidget");
            this._btnAchievement = _progressAnimation.FindById<ButtonNode>("BtnAchievement");
            this._powerUpTooltip = _progressAnimation.FindById<ControlNode>("powerUpTooltip");
            this._powerUpContainer = _progressAnimation.FindById<ControlNode>("powerUpContainer");
            this._logoContainer = _progressAnimation.FindById<ContainerNode>("LogoContainer");
            this._size_object = _progressAnimation.FindById<ContainerNode>("size_object");
            this._panelPowerUp = _progressAnimation.FindById<ControlNode>("panelPowerUp");
            this._powerUpTimer = _progressAnimation.FindById<ControlNode>("PowerUpTimer");
            this._boosterDurationTxt = _powerUpTooltip.FindById<BitmapTextNode>("boosterDurationTxt");
            this._buyButton = _powerUpContainer.FindById<ButtonNode>("buyButton");
            this._powerUpTxt = _powerUpTimer.FindById<BitmapTextNode>("PowerUpTxt");
            this._timerTouch = _powerUpTimer.FindById<WidgetNode>("timerTouch");
            this._text_2txtMission = _text_2.FindById<MultilineBitmapTextNode>("txtMission");
            this._text_1txtMission = _text_1.FindById<MultilineBitmapTextNode>("txtMission");
            this._text_0txtMission = _text_0.FindById<MultilineBitmapTextNode>("txtMission");
            this._progress_2ProgressBar = _progress_2.FindById<ProgressBarNode>("ProgressBar");
            this._progress_1ProgressBar = _progress_1.FindById<ProgressBarNode>("ProgressBar");
            this._progress_0ProgressBar = _progress_0.FindById<ProgressBarNode>("ProgressBar");
            this._progress_2arrows = _progress_2.FindById<ControlNode>("arrows");
            this._progress_1arrows = _progress_1.FindById<ControlNode>("arrows");
            this._progress_0arrows = _progress_0.FindById<ControlNode>("arrows");
            this._priceTxt = _buyButton.FindById<BitmapTextNode>("priceTxt");
            this._progress_2ProgressBarfoam = _progress_2ProgressBar.FindById<ContainerNode>("foam");
            this._progress_1ProgressBarfoam = _progress_1ProgressBar.FindById<ContainerNode>("foam");
            this._progress_0ProgressBarfoam = _progress_0ProgressBar.FindById<ContainerNode>("foam");
            this._progress_2ProgressBarTxtProgress = _progress_2ProgressBar.FindById<BitmapTextNode>("TxtProgress");
            this._progress_1ProgressBarTxtProgress = _progress_1ProgressBar.FindById<BitmapTextNode>("TxtProgress");
            this._progress_0ProgressBarTxtProgress = _progress_0ProgressBar.FindById<BitmapTextNode>("TxtProgress");
            base.InitializeComponents();
        }
        /// <summary>
        /// Public scene node fields filled only by InitializeComponents; they stay null before it
        /// runs.
        /// </summary>
        public ControlNode _progressAnimation;
        public ControlNode _panel;
        public ControlNode _text_2;
        public ControlNode _text_1;
        public ControlNode _text_0;
        public ControlNode _progress_2;
        public ControlNode _progress_1;
        public ControlNode _progress_0;
        public ButtonNode _btnArrow;
        public ButtonNode _btnBackToWidget;
        public ButtonNode _btnAchievement;
        public ControlNode _powerUpTooltip;
        public ControlNode _powerUpContainer;
        public ContainerNode _logoContainer;
        public ContainerNode _size_object;
        public ControlNode _panelPowerUp;
        public ControlNode _powerUpTimer;
        public BitmapTextNode _boosterDurationTxt;
        public ButtonNode _buyButton;
        public BitmapTextNode _powerUpTxt;
        public WidgetNode _timerTouch;
        public MultilineBitmapTextNode _text_2txtMission;
        public MultilineBitmapTextNode _text_1txtMission;
        public MultilineBitmapTextNode _text_0txtMission;
        public ProgressBarNode _progress_2ProgressBar;
        public ProgressBarNode _progress_1ProgressBar;
        public ProgressBarNode _progress_0ProgressBar;
        public ControlNode _progress_2arrows;
        public ControlNode _progress_1arrows;
        public ControlNode _progress_0arrows;
        public BitmapTextNode _priceTxt;
        public ContainerNode _progress_2ProgressBarfoam;
        public ContainerNode _progress_1ProgressBarfoam;
        public ContainerNode _progress_0ProgressBarfoam;
        public BitmapTextNode _progress_2ProgressBarTxtProgress;
        public BitmapTextNode _progress_1ProgressBarTxtProgress;
        public BitmapTextNode _progress_0ProgressBarTxtProgress;
    }
}
