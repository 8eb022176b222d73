/*
 * Drives a scene-loaded collection ribbon whose look changes only by posting named events to node
 * state machines. InitializeComponents looks up the nodes by id. The constructor then wires every
 * menu button both to its public event and to Minimize, so choosing an item also folds the ribbon.
 * Two flags decide which open or close state to post: _ribbonMaximized, which the more button sets
 * and Minimize clears, and _withAchiveMenu, which WithArchiveMenu sets once. StartCraftingTimer
 * either enables the logo button at once or runs a Countdown ticked by FramePulse until
 * FinishCraftTimer switches the logo to the wheel of stars.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Shared.Collectibles.Ribbons.Controller;
using BRITEVEX.Shared.Collectibles.Ribbons.UI;
using Monosyne.Ext;

namespace BRITEVEX.SlotoCards.Ribbons.UI
{
    [SceneResource("SlotoCards/CollectionRibbon/sceneSlotoCardsRibbon.object", ScreenConstructor.FullScreenControl,
        ContentSystem.Scenes.SceneVersion.Sc3)]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class SlotoCardsCraftingRibbon : UIControlV3, ISlotoCardsCraftingRibbon
    {
        /// <summary>
        /// Scene nodes, assigned in InitializeComponents from ids in the scene object. Nothing else
        /// in this class sets them.
        /// </summary>
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ControlNode _ribbon_menu;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ControlNode _smallIndication;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _logoBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ControlNode _moreBtnContainer;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _closeBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _archiveBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _historyBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _prizesBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _rulesBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _whatsNewBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public BitmapTextNode _smallIndicationTxt;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ControlNode _logo_timer;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ButtonNode _moreBtn;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public ContainerNode _timer_container;
        [SuppressMessage("ReSharper", "NotAccessedField.Local")]
        [SuppressMessage("ReSharper", "UnassignedField.Global")]
        public BitmapTextNode _timerTxt;
        /// <summary>
        /// Created only when StartCraftingTimer finds the start date still ahead. PulseChanging is
        /// subscribed only after that assignment, so it is never ticked before the countdown
        /// exists.
        /// </summary>
        private Countdown _timerCountdown;
        /// <summary>
        /// True only between Maximize and the next Minimize. Minimize checks it, so a second call
        /// posts nothing.
        /// </summary>
        private bool _ribbonMaximized;
        /// <summary>
        /// Chooses between the with-archive and without-archive open and close states. Code here
        /// only ever sets it to true.
        /// </summary>
        private bool _withAchiveMenu;

        /// <summary>
        /// Initialized with an empty handler, so the button lambdas can raise these events with no
        /// subscribers.
        /// </summary>
        public event Action HistoryClicked = () => { };
        public event Action RulesClicked = () => { };
        public event Action PrizesClicked = () => { };
        public event Action CraftingClicked = () => { };
        public event Action NewsClicked = () => { };
        public event Action ArchiveClicked = () => { };

        /// <summary>
        /// The body dereferences the button fields, so they must already be filled by the time base
        /// construction returns.
        /// </summary>
        public SlotoCardsCraftingRibbon(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager
        ) : base(rootNode, contentManager)
        {
            // The more button only opens the ribbon and is not hooked to Minimize.
            _moreBtn.Clicked += Maximize;
            _prizesBtn.Clicked += () => { PrizesClicked(); };
            _rulesBtn.Clicked += () => { RulesClicked(); };
            _historyBtn.Clicked += () =>
            {
                HistoryClicked();
            };
            _whatsNewBtn.Clicked += () => { NewsClicked(); };
            _archiveBtn.Clicked += () => { ArchiveClicked(); };
            _closeBtn.Clicked += CloseBtnOnClicked;
            // Adds a second handler to five buttons, so each raises its item's event and also
            // collapses the ribbon. The close button collapses through CloseBtnOnClicked instead.
            SubcribeMinimizeOnClick();
            // Starts the more-button container in its hidden state.
            MoreBtnContainer_HideMoreBtn();
        }

        private void SubcribeMinimizeOnClick()
        {
            _prizesBtn.Clicked += () => { Minimize(); };
            _rulesBtn.Clicked += () => { Minimize(); };
            _historyBtn.Clicked += () => { Minimize(); };
            _whatsNewBtn.Clicked += () => { Minimize(); };
            _archiveBtn.Clicked += () => { Minimize(); };
        }

        private void CloseBtnOnClicked()
        {
            Minimize();
        }

        /// <summary>
        /// Hides the button node itself, which is separate from the container state posted by
        /// MoreBtnContainer_HideMoreBtn.
        /// </summary>
        public void HideMoreBtn()
        {
            _moreBtn.Hidden = true;
        }

        /// <summary>
        /// Posts the disabled timer state but does not change IsTimerVisible.
        /// </summary>
        public void HideTimer()
        {
            Logo_timer_ShowTimerDis();
        }

        public void ShowTimer()
        {
            Logo_timer_ShowTimer();
        }

        /// <summary>
        /// Example: after Maximize with the archive flag set, the first call posts
        /// ShowCloseRibbonWithArchive and returns that task. A second call finds the flag cleared
        /// and returns a completed task.
        /// </summary>
        public Task Minimize()
        {
            if (_ribbonMaximized)
            {
                _ribbonMaximized = false;
                return _ribbon_menu.PostStateMachineEventAsync(_withAchiveMenu
                    ? "ShowCloseRibbonWithArchive"
                    : "ShowCloseRibbonWithoutArchive");
            }

            return Core.Utils.TaskUtils.CompletedTask;
        }

        public void WithArchiveMenu() => _withAchiveMenu = true;

        /// <summary>
        /// OpenIfClosed plays the appearance animation and awaits it. Any other state collapses the
        /// ribbon without awaiting the close and posts the static state straight after.
        /// </summary>
        public async Task ShowWithAnimation(ShowRibbonState showRibbonState)
        {
            if (showRibbonState == ShowRibbonState.OpenIfClosed)
            {
                await _ribbon_menu.PostStateMachineEventAsync("ShowAppearanceRibbon");
            }
            else
            {
                Minimize();
                Ribbon_menu_ShowStaticRibbon();
            }
        }

        public void ShowStatic() => Ribbon_menu_ShowStaticRibbon();

        /// <summary>
        /// Besides posting the disabled state, hides the timer container. That makes IsTimerVisible
        /// false, so a later ShowWheelOfStars picks the without-timer variant.
        /// </summary>
        public void DisableLogo()
        {
            Logo_timer_ShowTimerDis();
            _timer_container.Visible = false;
        }

        /// <summary>
        /// Backed directly by the container's Visible flag. ShowWheelOfStars reads it to choose a
        /// logo state.
        /// </summary>
        public bool IsTimerVisible
        {
            get => _timer_container.Visible;
            set => _timer_container.Visible = value;
        }

        /// <summary>
        /// A positive count writes the number and shows the badge, so 12 shows "12". Zero or a
        /// negative count hides the badge and leaves the old text in place.
        /// </summary>
        public void UpdateCounter(long newCardsCount)
        {
            if (newCardsCount > 0)
            {
                _smallIndicationTxt.TextLineRenderer.Text = newCardsCount.ToString();
                SmallIndication_ShowIndication();
            }
            else
            {
                SmallIndication_HideIndication();
            }
        }

        public void StartCraftingTimer(bool isAlbum, DateTime startDateUtc)
        {
            // Removing the handler first keeps repeated calls from stacking pulse handlers, and it
            // stops any countdown left from an earlier call.
            FramePulse.FramePulsate -= PulseChanging;
            // A start date already in the past means crafting is open now, and the timer is shown
            // only while waiting for the start.
            var isCraftingStarted = startDateUtc < DateTime.UtcNow;
            IsTimerVisible = !isCraftingStarted;
            // Album mode plays the appearance animation; otherwise the ribbon jumps to its static
            // state.
            if (isAlbum)
                Ribbon_menu_ShowAppearanceRibbon();
            else
                Ribbon_menu_ShowStaticRibbon();

            // Because the line above has just hidden the timer, ShowWheelOfStars posts the
            // without-timer variant in this branch.
            if (isCraftingStarted)
            {
                SubscribeLogoBtn();
                ShowWheelOfStars();
            }
            else
            {
                Logo_timer_ShowTimer();

                // getTotalTime is a lambda, so the remaining time is recomputed from the clock
                // each time it is read rather than fixed when the countdown is created.
                _timerCountdown = new Countdown(
                    callback: (TimeSpan timeSpan) => UpdateCraftTimerText(timeSpan),
                    getTotalTime: () => startDateUtc - DateTime.UtcNow,
                    timeEnded: FinishCraftTimer
                );

                // Every frame pulse calls PulseChanging, which advances the countdown until
                // FinishCraftTimer unsubscribes it.
                FramePulse.FramePulsate += PulseChanging;
            }
        }

        /// <summary>
        /// Each update forces the timer visible again, even if IsTimerVisible was set false. Hours
        /// under ten are zero-padded, so 90 seconds shows as "00:01:30".
        /// </summary>
        public void UpdateCraftTimerText(TimeSpan timerSpan)
        {
            IsTimerVisible = true;
            // Whole days are counted into the hours, so 1 day 2:03:04 shows as "26:03:04".
            var str = ((int)timerSpan.TotalHours).ToString("00", CultureInfo.InvariantCulture)
                      + timerSpan.ToString(format: @"\:mm\:ss", CultureInfo.InvariantCulture);
            _timerTxt.TextLineRenderer.Text = str;
        }

        /// <summary>
        /// Marks the ribbon maximized first, so a following Minimize posts the matching close
        /// state.
        /// </summary>
        private void Maximize()
        {
            _ribbonMaximized = true;
            
            if (_withAchiveMenu)
                Ribbon_menu_ShowOpenRibbonWithArchive();
            else
                Ribbon_menu_ShowOpenRibbonWithoutArchive();
        }

        /// <summary>
        /// Stops the ticking, then enables the logo button. IsTimerVisible is normally still true
        /// here, so the with-timer wheel state is posted unless the container was hidden in the
        /// meantime.
        /// </summary>
        private void FinishCraftTimer()
        {
            FramePulse.FramePulsate -= PulseChanging;
            SubscribeLogoBtn();
            ShowWheelOfStars();
        }

        private void ShowWheelOfStars()
        {
            if (IsTimerVisible)
                Logo_timer_ShowWheelOfStars();
            else
                Logo_timer_ShowWheelOfStarsWithoutTimer();
        }

        /// <summary>
        /// Removing first leaves one of each handler however often this runs. A click then posts
        /// up_1 to the logo and raises CraftingClicked.
        /// </summary>
        private void SubscribeLogoBtn()
        {
            UnsubscribeLogoBtn();
            _logoBtn.Clicked += LogoBtn_Up1;
            _logoBtn.Clicked += StartCraftingClicked;
        }

        private void UnsubscribeLogoBtn()
        {
            _logoBtn.Clicked -= LogoBtn_Up1;
            _logoBtn.Clicked -= StartCraftingClicked;
        }

        private void StartCraftingClicked()
        {
            CraftingClicked();
        }

        private void PulseChanging(float elapsed)
        {
            _timerCountdown.Update();
        }

        #region nodes

        /// <summary>
        /// Each helper in this region posts a fixed event name to one node's state machine without
        /// waiting. The names must match the events defined in the scene.
        /// </summary>
        public void Ribbon_menu_HideRibbon()
        {
            _ribbon_menu.PostStateMachineEvent("HideRibbon");
        }

        public void Ribbon_menu_ShowAppearanceRibbon()
        {
            _ribbon_menu.PostStateMachineEvent("ShowAppearanceRibbon");
        }

        public void Ribbon_menu_ShowStaticRibbon()
        {
            _ribbon_menu.PostStateMachineEvent("ShowStaticRibbon");
        }

        public void Ribbon_menu_ShowOpenRibbonWithArchive()
        {
            _ribbon_menu.PostStateMachineEvent("ShowOpenRibbonWithArchive");
        }

        public void Ribbon_menu_ShowCloseRibbonWithArchive()
        {
            _ribbon_menu.PostStateMachineEvent("ShowCloseRibbonWithArchive");
        }

        public void Ribbon_menu_ShowOpenRibbonWithoutArchive()
        {
            _ribbon_menu.PostStateMachineEvent("ShowOpenRibbonWithoutArchive");
        }

        public void Ribbon_menu_ShowCloseRibbonWithoutArchive()
        {
            _ribbon_menu.PostStateMachineEvent("ShowCloseRibbonWithoutArchive");
        }

        public void SmallIndication_ShowIndication()
        {
            _smallIndication.PostStateMachineEvent("ShowIndication");
        }

        public void SmallIndication_HideIndication()
        {
            _smallIndication.PostStateMachineEvent("HideIndication");
        }

        public void LogoBtn_Up()
        {
            _logoBtn.PostStateMachineEvent("up");
        }

        public void LogoBtn_Up1()
        {
            _logoBtn.PostStateMachineEvent("up_1");
        }

        /// <summary>
        /// Used by ShowTimer and by StartCraftingTimer when the start date lies ahead.
        /// </summary>
        public void Logo_timer_ShowTimer()
        {
            _logo_timer.PostStateMachineEvent("ShowTimer");
        }

        public void Logo_timer_ShowWheelOfStars()
        {
            _logo_timer.PostStateMachineEvent("ShowWheelOfStars");
        }

        public void Logo_timer_ShowWheelOfStarsWithoutTimer()
        {
            _logo_timer.PostStateMachineEvent("ShowWheelOfStarsWithoutTimer");
        }

        /// <summary>
        /// Shared by HideTimer and DisableLogo.
        /// </summary>
        public void Logo_timer_ShowTimerDis()
        {
            _logo_timer.PostStateMachineEvent("ShowTimerDis");
        }

        public void MoreBtnContainer_ShowMoreBtn()
        {
            _moreBtnContainer.PostStateMachineEvent("ShowMoreBtn");
        }

        /// <summary>
        /// Posted once, from the constructor.
        /// </summary>
        public void MoreBtnContainer_HideMoreBtn()
        {
            _moreBtnContainer.PostStateMachineEvent("HideMoreBtn");
        }

        public void MoreBtn_NoSoundHover()
        {
            _moreBtn.PostStateMachineEvent("noSoundHover");
        }

        public void MoreBtn_YesSoundHover()
        {
            _moreBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void MoreBtn_Up()
        {
            _moreBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void ArchiveBtn_NoSoundHover()
        {
            _archiveBtn.PostStateMachineEvent("noSoundHover");
        }

        public void ArchiveBtn_YesSoundHover()
        {
            _archiveBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void ArchiveBtn_Up()
        {
            _archiveBtn.PostStateMachineEvent("up");
        }

        public void HistoryBtn_NoSoundHover()
        {
            _historyBtn.PostStateMachineEvent("noSoundHover");
        }

        public void HistoryBtn_YesSoundHover()
        {
            _historyBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void HistoryBtn_Up()
        {
            _historyBtn.PostStateMachineEvent("up");
        }

        public void PrizesBtn_NoSoundHover()
        {
            _prizesBtn.PostStateMachineEvent("noSoundHover");
        }

        public void PrizesBtn_YesSoundHover()
        {
            _prizesBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void PrizesBtn_Up()
        {
            _prizesBtn.PostStateMachineEvent("up");
        }

        public void RulesBtn_NoSoundHover()
        {
            _rulesBtn.PostStateMachineEvent("noSoundHover");
        }

        public void RulesBtn_YesSoundHover()
        {
            _rulesBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void RulesBtn_Up()
        {
            _rulesBtn.PostStateMachineEvent("up");
        }

        public void WhatsNewBtn_NoSoundHover()
        {
            _whatsNewBtn.PostStateMachineEvent("noSoundHover");
        }

        public void WhatsNewBtn_YesSoundHover()
        {
            _whatsNewBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void WhatsNewBtn_Up()
        {
            _whatsNewBtn.PostStateMachineEvent("up");
        }

        #endregion

        /// <summary>
        /// The lookups are nested, so each parent must be found before its children, for example
        /// logo_timer under logoBtn and TimerTxt under timer_container. base.InitializeComponents
        /// runs only after all the fields are set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _ribbon_menu = _sceneObject.FindById<ControlNode>("ribbon_menu");
            _smallIndication = _ribbon_menu.FindById<ControlNode>("SmallIndication");
            _logoBtn = _ribbon_menu.FindById<ButtonNode>("logoBtn");
            _moreBtnContainer = _ribbon_menu.FindById<ControlNode>("MoreBtnContainer");
            _closeBtn = _ribbon_menu.FindById<ButtonNode>("CloseBtn");
            _archiveBtn = _ribbon_menu.FindById<ButtonNode>("ArchiveBtn");
            _historyBtn = _ribbon_menu.FindById<ButtonNode>("HistoryBtn");
            _prizesBtn = _ribbon_menu.FindById<ButtonNode>("PrizesBtn");
            _rulesBtn = _ribbon_menu.FindById<ButtonNode>("RulesBtn");
            _whatsNewBtn = _ribbon_menu.FindById<ButtonNode>("WhatsNewBtn");
            _smallIndicationTxt = _smallIndication.FindById<BitmapTextNode>("SmallIndicationTxt");
            _logo_timer = _logoBtn.FindById<ControlNode>("logo_timer");
            _moreBtn = _moreBtnContainer.FindById<ButtonNode>("MoreBtn");
            _timer_container = _logo_timer.FindById<ContainerNode>("timer_container");
            _timerTxt = _timer_container.FindById<BitmapTextNode>("TimerTxt");

            base.InitializeComponents();
        }

        #region IRibbon

        /// <summary>
        /// These explicit implementations pass straight through to the base control's Visible and
        /// DrawOrder.
        /// </summary>
        bool IRibbon.Visible { get => base.Visible; set => base.Visible = value; }

        int IRibbon.DrawOrder { get => base.DrawOrder; set => base.DrawOrder = value; }

        #endregion
    }
}
