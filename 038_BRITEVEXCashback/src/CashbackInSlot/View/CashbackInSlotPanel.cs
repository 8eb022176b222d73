/*
 * Drives the in-slot cashback panel: an icon button, a tooltip with one or two balance lines, and
 * a countdown timer, all shown by posting named events to the state machines of scene nodes.
 * UpdatePanel takes a CashbackStatusesModel, stores its panel type, and then resets and rebuilds
 * the icon, tooltip texts, timer and stored balances in that order. Later calls such as
 * UpdateBalancesWithAnimation, StartAutoHidePanel and the two coin animation triggers switch on
 * that stored panel type. Three balance fields hold the last shown values so the next update can
 * animate from them. Two GameTimer instances, one for the countdown and one for tooltip auto-hide,
 * run on the frame pulse and are released on deinitialization.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.Cashback.API.Model;
using BRITEVEX.Cashback.Data;
using BRITEVEX.Cashback.Model.Dto;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.Cashback.CashbackInSlot.View
{
    /// <summary>
    /// Binds this control to the generated V3 scene resource; the panel has no layout code and
    /// relies on the scene's named nodes and their state machines for every visual change.
    /// </summary>
    [SceneResource("SlotoClub/Cashback/sceneCashback@.object", ScreenConstructor.Generated, SceneVersion.V3)]
    public class CashbackInSlotPanel : UIControlV3
    {
        /// <summary>
        /// Plural text resolver set up once in the constructor from the plural text nodes under
        /// _texts; SetBalance asks it for the format pattern that matches each rounded balance.
        /// </summary>
        private readonly IPluralTextResolver textResolver;
        /// <summary>
        /// Minimum time, in milliseconds, that the balance tooltip stays open after a click before
        /// auto-hide may close it.
        /// </summary>
        private const int MinShowingTimeMs = 5000;
        /// <summary>
        /// Duration, in milliseconds, of the balance count-up or count-down interpolation while the
        /// tooltip is visible.
        /// </summary>
        private const int BalanceAnimationTimeMs = 500;
        /// <summary>
        /// Shared generator used only to pick one of the two icon animations at random.
        /// </summary>
        private readonly Random random = new Random();
        /// <summary>
        /// Looping one-second countdown timer; it is null whenever no countdown runs, and
        /// SetExpireTime creates it at most once until DisposeIconTimer clears it.
        /// </summary>
        private GameTimer iconTimer;
        /// <summary>
        /// UTC instant the countdown reaches zero; SetExpireTime moves it on every call, even while
        /// the timer already runs.
        /// </summary>
        private DateTime endTime;
        /// <summary>
        /// Maps each regular cashback type to the method that posts its icon state; it is filled
        /// once in InitStatesOfIcons.
        /// </summary>
        private readonly Dictionary<RegularCashbackTypes, Action> regularCashbackStates = new Dictionary<RegularCashbackTypes, Action>();
        /// <summary>
        /// Panel type from the last UpdatePanel call; clicks, balance updates and animation
        /// triggers all branch on it.
        /// </summary>
        private CashbackPanelType panelType;
        /// <summary>
        /// Tracks whether the balance tooltip is open; the click handler toggles on it, and
        /// SetBalanceWithAnimation uses it to decide between animating and setting the value
        /// directly.
        /// </summary>
        private bool isBalanceTooltipVisible;
        /// <summary>
        /// Pending auto-hide timer, or null; StartAutoHidePanel only creates one when this is null
        /// so timers never stack.
        /// </summary>
        private GameTimer balanceAutoHideTimer;
        /// <summary>
        /// UTC time of the last click that opened the tooltip, used by AutoHideBalancePanel to
        /// measure how long it has been visible.
        /// </summary>
        private DateTime balancePanelOpenedTime;
        /// <summary>
        /// Animators for the first and second balance lines, driven by the frame pulse; each line's
        /// animation restarts on its own animator.
        /// </summary>
        private Animator balanceFirstLineAnimator;
        private Animator balanceSecondLineAnimator;
        /// <summary>
        /// Last balances written by SetBalances or UpdateBalancesWithAnimation, kept so the next
        /// animated update starts from the value currently on screen.
        /// </summary>
        private double regularCashbackBalance;
        private double paybackBalance;
        private double goldenBonusBalance;
        /// <summary>
        /// Two-entry tables of animation methods; ShowPaybackBalanceUpdatedAnimation and
        /// ShowCashbackBalanceUpdatedAnimation pick one entry at random.
        /// </summary>
        private Action[] paybackIconAnimation;
        private Action[] regularIconAnimation;

        #region Scene nodes

        /// <summary>
        /// Scene nodes assigned in InitializeComponents by id lookup; they are public so the scene
        /// binding can reach them, and every state method below acts on one of them.
        /// </summary>
        public ControlNode _container;
        public ControlNode _cashbackTooltip;
        public ControlNode _timerContainer;
        public ButtonNode _cashbackBtn;
        public ControlNode _texts;
        public ContainerNode _firstLineTitleTxt;
        public ControlNode _secondLineTextSwitcher;
        public ButtonNode _cashbackTooltipBtn;
        public ContainerNode _secondLineTitleTxt;
        public ControlNode _firstLineTextSwitcher;
        public BitmapTextNode _timerNumTxt;
        public ControlNode _goldenBonusIconAnimations;
        public ControlNode _paybackIconAnimations;
        public ControlNode _cashbackIconAnimations;
        public MultilineBitmapTextNode _cashBackDefaultTooltip;
        public MultilineBitmapTextNode _cashBackActiveTooltip;
        public MultilineBitmapTextNode _payBackActiveTooltip;
        public MultilineBitmapTextNode _cashBackGoldenBonusTooltip;
        public BitmapTextNode _coinsPluralTxt_zero;
        public BitmapTextNode _coinsPluralTxt_one;
        public BitmapTextNode _coinsPluralTxt_two;
        public BitmapTextNode _coinsPluralTxt_few;
        public BitmapTextNode _coinsPluralTxt_many;
        public BitmapTextNode _coinsPluralTxt_other;
        public ControlNode _paybackIconContainer;
        public ControlNode _cashbackIconContainer;
        public MultilineBitmapTextNode _firstLineTitleTxtTitleTxt;
        public MultilineBitmapTextNode _secondLineTitleTxtTitleTxt;
        public BitmapTextNode _secondLineTextSwitcherNoCashbackTxt;
        public BitmapTextNode _firstLineTextSwitcherNoCashbackTxt;
        public BitmapTextNode _secondLineTextSwitcherCoinsAmountTxt;
        public BitmapTextNode _firstLineTextSwitcherCoinsAmountTxt;
        public BitmapTextNode _secondLineTextSwitcherPaybackTxt;
        public BitmapTextNode _firstLineTextSwitcherPaybackTxt;
        public ControlNode _pinkSack;
        public ControlNode _goldSack;
        public ControlNode _pinkSackVIP;
        public ControlNode _goldSackPras;

        #endregion

        #region Types

        /// <summary>
        /// Key pattern given to the plural resolver; with the plural form names substituted it
        /// matches the coinsPluralTxt_zero through coinsPluralTxt_other node ids looked up under
        /// _texts.
        /// </summary>
        private const string Key_Loc_CoinAmount = "coinsPluralTxt_{0}";

        #endregion

        #region Events

        /// <summary>
        /// Each event starts with an empty delegate, so Invoke is safe to call even when no handler
        /// is attached.
        /// </summary>
        public event Action CashbackIconClicked = delegate { };
        public event Action<CashbackPanelType> TooltipClicked = delegate { };
        public event Action TimerElapsed = delegate { };

        #endregion

        #region Constructor

        /// <summary>
        /// Uses _texts, _cashbackBtn and _cashbackTooltipBtn, which InitializeComponents assigns,
        /// so those nodes must already be found before this body runs.
        /// </summary>
        public CashbackInSlotPanel(ContainerNode rootNode, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(rootNode, contentManager)
        {
            // The resolver returned by InitFromArt, not the argument itself, is the one stored and
            // used for every balance label.
            this.textResolver = textResolver.InitFromArt(_texts, Key_Loc_CoinAmount);
            InitStatesOfIcons();
            _cashbackBtn.Clicked += OnCashbackBtnClicked;
            // The lambda reads panelType at click time, so handlers get the type from the most
            // recent UpdatePanel rather than the type at construction.
            _cashbackTooltipBtn.Clicked += () => TooltipClicked.Invoke(panelType);
            // Both animators tick on the control's frame pulse, so balance interpolation advances
            // once per frame.
            balanceFirstLineAnimator = new Animator(base.FramePulse);
            balanceSecondLineAnimator = new Animator(base.FramePulse);
        }

        /// <summary>
        /// Toggles the balance tooltip: a click while it is open hides it, and a click while it is
        /// closed records the open time, marks it visible and posts the show event for the current
        /// panel type.
        /// </summary>
        private void OnCashbackBtnClicked()
        {
            if (isBalanceTooltipVisible)
            {
                HideBalancePanel();
            }
            else
            {
                // The open time is stored before anything else so a later StartAutoHidePanel
                // measures the minimum showing time from this click.
                balancePanelOpenedTime = DateTime.UtcNow;
                isBalanceTooltipVisible = true;
                // NoCashback has no case here, so for that type the flag becomes true and the icon
                // event fires, but no show event is posted to the tooltip.
                switch (panelType)
                {
                    case CashbackPanelType.RegularCashback:
                    case CashbackPanelType.Payback:
                    case CashbackPanelType.PaybackUnavailable:
                    case CashbackPanelType.PaybackUnavailableActiveCashback:
                        CashbackTooltip_ShowTooltip();
                        break;
                    case CashbackPanelType.RegularCashbackWithPayback:
                    case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                    case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                        CashbackTooltip_ShowTooltipPromo();
                        break;
                }

                // Raised only when opening, never when the click closes the tooltip.
                CashbackIconClicked.Invoke();
            }
        }

        /// <summary>
        /// Posts the hide event that matches the current panel type, so the tooltip leaves either
        /// the plain or the promo state it was opened in; NoCashback and any unlisted type fall
        /// back to the default state.
        /// </summary>
        public void HideBalancePanel()
        {
            switch (panelType)
            {
                case CashbackPanelType.NoCashback:
                    CashbackTooltip_Default();
                    break;
                case CashbackPanelType.RegularCashback:
                case CashbackPanelType.Payback:
                case CashbackPanelType.PaybackUnavailable:
                case CashbackPanelType.PaybackUnavailableActiveCashback:
                    CashbackTooltip_HideTooltip();
                    break;
                case CashbackPanelType.RegularCashbackWithPayback:
                case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                    CashbackTooltip_HideTooltipPromo();
                    break;
                default:
                    CashbackTooltip_Default();
                    break;
            }

            // Clearing the flag and the auto-hide timer here means a manual close, an auto-hide
            // firing and a balance update for NoCashback all leave the same state behind.
            isBalanceTooltipVisible = false;
            // When this method runs as the auto-hide timer's Elapsed handler, this call stops and
            // unhooks that same timer, so the looping timer fires only once.
            DisposeBalanceAutoHideTimer();
        }

        /// <summary>
        /// The null guard makes repeated calls harmless; the handler is detached so a stopped timer
        /// holds no reference back to this panel.
        /// </summary>
        private void DisposeBalanceAutoHideTimer()
        {
            if (balanceAutoHideTimer == null) return;
            balanceAutoHideTimer.Stop();
            balanceAutoHideTimer.Elapsed -= HideBalancePanel;
            balanceAutoHideTimer = null;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Called once from the constructor; Dictionary.Add throws on a repeated key, so calling it
        /// a second time would fail.
        /// </summary>
        private void InitStatesOfIcons()
        {
            // RegularCashbackTypes.None maps to the default icon state, so a known type always
            // posts some icon event.
            regularCashbackStates.Add(RegularCashbackTypes.PrasInClub, CashbackIconContainer_ShowRegularCashback);
            regularCashbackStates.Add(RegularCashbackTypes.TwoPasses, CashbackIconContainer_ShowTwoPassesIcon);
            regularCashbackStates.Add(RegularCashbackTypes.PrasInClubCashback, CashbackIconContainer_ShowPrasInClubCashback);
            regularCashbackStates.Add(RegularCashbackTypes.PrasCashback, CashbackIconContainer_ShowPrasCashback);
            regularCashbackStates.Add(RegularCashbackTypes.None, CashbackIconContainer_Default);
            // Order in these arrays does not matter because the entries are picked uniformly at
            // random.
            paybackIconAnimation = new Action[]{ PaybackIconAnimations_ShowAnimation1, PaybackIconAnimations_ShowAnimation2 };
            regularIconAnimation = new Action[] { CashbackIconAnimations_ShowAnimation1, CashbackIconAnimations_ShowAnimation2 };
        }

        /// <summary>
        /// Looks up every scene node by id, each parent before its children, since each child
        /// search runs on its parent node's subtree.
        /// </summary>
        protected override void InitializeComponents()
        {
            _container = _sceneObject.FindById<ControlNode>("Container");
            _cashbackTooltip = _container.FindById<ControlNode>("CashbackTooltip");
            _timerContainer = _container.FindById<ControlNode>("TimerContainer");
            _cashbackBtn = _container.FindById<ButtonNode>("CashbackBtn");
            _texts = _cashbackTooltip.FindById<ControlNode>("texts");
            _firstLineTitleTxt = _cashbackTooltip.FindById<ContainerNode>("FirstLineTitleTxt");
            _secondLineTextSwitcher = _cashbackTooltip.FindById<ControlNode>("SecondLineTextSwitcher");
            _cashbackTooltipBtn = _cashbackTooltip.FindById<ButtonNode>("CashbackTooltipBtn");
            _secondLineTitleTxt = _cashbackTooltip.FindById<ContainerNode>("SecondLineTitleTxt");
            _firstLineTextSwitcher = _cashbackTooltip.FindById<ControlNode>("FirstLineTextSwitcher");
            _timerNumTxt = _timerContainer.FindById<BitmapTextNode>("TimerNumTxt");
            _goldenBonusIconAnimations = _cashbackBtn.FindById<ControlNode>("GoldenBonusIconAnimations");
            _paybackIconAnimations = _cashbackBtn.FindById<ControlNode>("PaybackIconAnimations");
            _cashbackIconAnimations = _cashbackBtn.FindById<ControlNode>("CashbackIconAnimations");
            _cashBackDefaultTooltip = _texts.FindById<MultilineBitmapTextNode>("cashBackDefaultTooltip");
            _cashBackActiveTooltip = _texts.FindById<MultilineBitmapTextNode>("cashBackActiveTooltip");
            _payBackActiveTooltip = _texts.FindById<MultilineBitmapTextNode>("payBackActiveTooltip");
            _cashBackGoldenBonusTooltip = _texts.FindById<MultilineBitmapTextNode>("cashBackGoldenBonusTooltip");
            _coinsPluralTxt_zero = _texts.FindById<BitmapTextNode>("coinsPluralTxt_zero");
            _coinsPluralTxt_one = _texts.FindById<BitmapTextNode>("coinsPluralTxt_one");
            _coinsPluralTxt_two = _texts.FindById<BitmapTextNode>("coinsPluralTxt_two");
            _coinsPluralTxt_few = _texts.FindById<BitmapTextNode>("coinsPluralTxt_few");
            _coinsPluralTxt_many = _texts.FindById<BitmapTextNode>("coinsPluralTxt_many");
            _coinsPluralTxt_other = _texts.FindById<BitmapTextNode>("coinsPluralTxt_other");
            _paybackIconContainer = _paybackIconAnimations.FindById<ControlNode>("PaybackIconContainer");
            _cashbackIconContainer = _cashbackIconAnimations.FindById<ControlNode>("CashbackIconContainer");
            // Both title nodes share the id TitleTxt and are told apart only by searching under
            // different parents.
            _firstLineTitleTxtTitleTxt = _firstLineTitleTxt.FindById<MultilineBitmapTextNode>("TitleTxt");
            _secondLineTitleTxtTitleTxt = _secondLineTitleTxt.FindById<MultilineBitmapTextNode>("TitleTxt");
            _secondLineTextSwitcherNoCashbackTxt = _secondLineTextSwitcher.FindById<BitmapTextNode>("NoCashbackTxt");
            _firstLineTextSwitcherNoCashbackTxt = _firstLineTextSwitcher.FindById<BitmapTextNode>("NoCashbackTxt");
            _secondLineTextSwitcherCoinsAmountTxt = _secondLineTextSwitcher.FindById<BitmapTextNode>("CoinsAmountTxt");
            _firstLineTextSwitcherCoinsAmountTxt = _firstLineTextSwitcher.FindById<BitmapTextNode>("CoinsAmountTxt");
            _secondLineTextSwitcherPaybackTxt = _secondLineTextSwitcher.FindById<BitmapTextNode>("PaybackTxt");
            _firstLineTextSwitcherPaybackTxt = _firstLineTextSwitcher.FindById<BitmapTextNode>("PaybackTxt");
            _pinkSack = _cashbackIconContainer.FindById<ControlNode>("PinkSack");
            _goldSack = _cashbackIconContainer.FindById<ControlNode>("GoldSack");
            _pinkSackVIP = _cashbackIconContainer.FindById<ControlNode>("PinkSackVIP");
            _goldSackPras = _cashbackIconContainer.FindById<ControlNode>("GoldSackPras");
            // The base call comes last, after all nodes are assigned.
            base.InitializeComponents();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Order matters: panelType is stored first because SetBalances switches on the field, and
        /// UpdateIcon runs before the tooltip update because its reset posts the default tooltip
        /// state and closes the tooltip.
        /// </summary>
        public void UpdatePanel(CashbackStatusesModel model)
        {
            panelType = model.PanelType;
            UpdateIcon(model);
            UpdateTooltip(model);
            UpdateTimer(model);
            // SetBalances reads model.Regular, model.Payback and model.GoldenBonus for every panel
            // type, so all three must be present in the model.
            SetBalances(model);
        }

        /// <summary>
        /// Chooses which expiry drives the countdown: payback expiry for Payback and
        /// RegularCashbackWithPayback, golden bonus expiry for the two golden bonus types, and
        /// zero, which hides the timer, for the rest.
        /// </summary>
        private void UpdateTimer(CashbackStatusesModel model)
        {
            switch (model.PanelType)
            {
                case CashbackPanelType.NoCashback:
                    SetExpireTime(0);
                    break;
                case CashbackPanelType.RegularCashback:
                    SetExpireTime(0);
                    break;
                case CashbackPanelType.Payback:
                    SetExpireTime(model.Payback.ExpireIn);
                    break;
                case CashbackPanelType.PaybackUnavailable:
                    SetExpireTime(0);
                    break;
                case CashbackPanelType.RegularCashbackWithPayback:
                    SetExpireTime(model.Payback.ExpireIn);
                    break;
                case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                    SetExpireTime(0);
                    break;
                case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                    SetExpireTime(model.GoldenBonus.ExpireIn);
                    break;
                case CashbackPanelType.PaybackUnavailableActiveCashback:
                    SetExpireTime(model.GoldenBonus.ExpireIn);
                    break;
            }
        }

        /// <summary>
        /// A positive time shows the timer, sets the end instant and draws the first value at once
        /// so the label never shows stale text for up to a second; zero or negative hides it and
        /// releases the timer.
        /// </summary>
        public void SetExpireTime(long timeMs)
        {
            var timeSpan = TimeSpan.FromMilliseconds(timeMs);
            if (timeSpan > TimeSpan.Zero)
            {
                TimerContainer_ShowTimer();
                endTime = DateTime.UtcNow.Add(timeSpan);
                OnTimerTick();
                // An already running timer is kept and only its end time moves, so repeated
                // updates never attach OnTimerTick twice.
                if (iconTimer == null)
                {
                    iconTimer = new GameTimer(1000, base.FramePulse, GameTimer.TimerMode.Loop);
                    iconTimer.Elapsed += OnTimerTick;
                    iconTimer.Start();
                }
            }
            else
            {
                TimerContainer_HideTimer();
                DisposeIconTimer();
            }
        }

        /// <summary>
        /// Example: with 90061000 ms left, TotalHours gives 25 and mm:ss gives 01:01, so the label
        /// reads 25:01:01; hours are not wrapped at 24.
        /// </summary>
        private void OnTimerTick()
        {
            // Negative once the end time passes; the label then shows zero each tick, and the
            // zeroing below repeats on every later tick until the timer is disposed.
            var remainingTime = endTime - DateTime.UtcNow;
            var shownTime = remainingTime > TimeSpan.Zero ? remainingTime : TimeSpan.Zero;
            var timeString = string.Format(@"{0:00}:{1:mm\:ss}", (int)shownTime.TotalHours, shownTime);
            _timerNumTxt.TextLineRenderer.Text = timeString;
            if (remainingTime <= TimeSpan.Zero)
            {
                // Only payback and golden bonus are zeroed, because the timer only ever counts
                // down one of those two.
                paybackBalance = 0;
                goldenBonusBalance = 0;
                // The second line is zeroed because the expiring payback or golden bonus balance
                // is shown there in every panel type that starts the timer.
                SetBalance(_secondLineTextSwitcherCoinsAmountTxt, 0);
                TimerElapsed();
            }
        }

        /// <summary>
        /// Unhooks before stopping; the null guard lets SetExpireTime and OnDeinitialize both call
        /// it without checks.
        /// </summary>
        private void DisposeIconTimer()
        {
            if (iconTimer == null) return;
            iconTimer.Elapsed -= OnTimerTick;
            iconTimer.Stop();
            iconTimer = null;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Releases both animators and both timers after base teardown, so no frame pulse callback
        /// keeps running against removed nodes.
        /// </summary>
        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();
            balanceFirstLineAnimator.DisposeIfNotNull();
            balanceSecondLineAnimator.DisposeIfNotNull();
            DisposeBalanceAutoHideTimer();
            DisposeIconTimer();
        }

        #endregion

        #region Updating

        /// <summary>
        /// ResetIconState first returns every icon container to default, so each branch only has to
        /// show the one icon its panel type needs, and NoCashback ends with all icons at default.
        /// </summary>
        private void UpdateIcon(CashbackStatusesModel model)
        {
            ResetIconState();
            switch (model.PanelType)
            {
                case CashbackPanelType.NoCashback:
                    break;
                case CashbackPanelType.RegularCashback:
                    // Regular cashback has several icon variants chosen by the model's regular
                    // cashback type, whereas each payback and golden bonus case has one fixed
                    // icon.
                    UpdateRegularCashbackIcon(model.Regular.RegularCashbacktype);
                    break;
                case CashbackPanelType.Payback:
                    PaybackIconContainer_ShowPaybackDeluxe();
                    break;
                case CashbackPanelType.PaybackUnavailable:
                    PaybackIconContainer_ShowPaybackDeluxeInactive();
                    break;
                case CashbackPanelType.RegularCashbackWithPayback:
                    PaybackIconContainer_ShowPaybackDeluxe();
                    break;
                case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                    UpdateRegularCashbackIcon(model.Regular.RegularCashbacktype);
                    break;
                case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                    GoldenBonusIconAnimations_ShowStatic();
                    break;
                case CashbackPanelType.PaybackUnavailableActiveCashback:
                    GoldenBonusIconAnimations_ShowStatic();
                    break;
            }
        }

        /// <summary>
        /// Sets which line switchers show a coin amount or an unavailable state, and fills the
        /// title texts from the hidden template nodes; NoCashback leaves the texts unchanged.
        /// </summary>
        private void UpdateTooltip(CashbackStatusesModel model)
        {
            switch (model.PanelType)
            {
                case CashbackPanelType.NoCashback:
                    break;
                case CashbackPanelType.RegularCashback:
                    SecondLineTextSwitcher_ShowCoinsAmount();
                    _firstLineTitleTxtTitleTxt.ChangeText(CashBackActiveTooltipText);
                    break;
                case CashbackPanelType.Payback:
                    SecondLineTextSwitcher_ShowCoinsAmount();
                    _firstLineTitleTxtTitleTxt.ChangeText(PayBackActiveTooltipText);
                    break;
                case CashbackPanelType.PaybackUnavailable:
                    SecondLineTextSwitcher_ShowPaybackUnavailable();
                    // For unavailable payback the title and second-line text come from the server
                    // message, split by SetTooltipDisabledMode.
                    SetTooltipDisabledMode(_firstLineTitleTxtTitleTxt, _secondLineTextSwitcherPaybackTxt, model.Payback.Message);
                    break;
                case CashbackPanelType.RegularCashbackWithPayback:
                    FirstLineTextSwitcher_ShowCoinsAmount();
                    SecondLineTextSwitcher_ShowCoinsAmount();
                    _firstLineTitleTxtTitleTxt.ChangeText(CashBackActiveTooltipText);
                    _secondLineTitleTxtTitleTxt.ChangeText(PayBackActiveTooltipText);
                    break;
                case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                    FirstLineTextSwitcher_ShowCoinsAmount();
                    SecondLineTextSwitcher_ShowPaybackUnavailable();
                    _firstLineTitleTxtTitleTxt.ChangeText(CashBackActiveTooltipText);
                    SetTooltipDisabledMode(_secondLineTitleTxtTitleTxt, _secondLineTextSwitcherPaybackTxt, model.Payback.Message);
                    break;
                case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                    FirstLineTextSwitcher_ShowCoinsAmount();
                    SecondLineTextSwitcher_ShowCoinsAmount();
                    _firstLineTitleTxtTitleTxt.ChangeText(CashBackActiveTooltipText);
                    _secondLineTitleTxtTitleTxt.ChangeText(CashBackGoldenBonusTooltipText);
                    break;
                case CashbackPanelType.PaybackUnavailableActiveCashback:
                    SecondLineTextSwitcher_ShowCoinsAmount();
                    _firstLineTitleTxtTitleTxt.ChangeText(CashBackGoldenBonusTooltipText);
                    break;
            }
        }

        /// <summary>
        /// Writes the current balances straight to the lines the panel type uses, then stores all
        /// three values regardless of type so later animated updates start from them.
        /// </summary>
        private void SetBalances(CashbackStatusesModel model)
        {
            switch (panelType)
            {
                case CashbackPanelType.RegularCashback:
                    SetBalance(_secondLineTextSwitcherCoinsAmountTxt, model.Regular.Balance);
                    break;
                case CashbackPanelType.Payback:
                    SetBalance(_secondLineTextSwitcherCoinsAmountTxt, model.Payback.Balance);
                    break;
                case CashbackPanelType.RegularCashbackWithPayback:
                    SetBalance(_firstLineTextSwitcherCoinsAmountTxt, model.Regular.Balance);
                    SetBalance(_secondLineTextSwitcherCoinsAmountTxt, model.Payback.Balance);
                    break;
                case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                    SetBalance(_firstLineTextSwitcherCoinsAmountTxt, model.Regular.Balance);
                    break;
                case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                    SetBalance(_firstLineTextSwitcherCoinsAmountTxt, model.Regular.Balance);
                    SetBalance(_secondLineTextSwitcherCoinsAmountTxt, model.GoldenBonus.Balance);
                    break;
                case CashbackPanelType.PaybackUnavailableActiveCashback:
                    SetBalance(_secondLineTextSwitcherCoinsAmountTxt, model.GoldenBonus.Balance);
                    break;
            }
            regularCashbackBalance = model.Regular.Balance;
            paybackBalance = model.Payback.Balance;
            goldenBonusBalance = model.GoldenBonus.Balance;
        }

        /// <summary>
        /// Animates each visible line from its stored balance to the new one, using the first-line
        /// animator for single-line types and both animators for two-line types, then stores all
        /// three new values.
        /// </summary>
        public void UpdateBalancesWithAnimation(CashbackBalancesDataDto balance)
        {
            switch (panelType)
            {
                case CashbackPanelType.NoCashback:
                    // A balance update while no cashback is active only closes the tooltip.
                    HideBalancePanel();
                    break;
                case CashbackPanelType.RegularCashback:
                    SetBalanceWithAnimation(_secondLineTextSwitcherCoinsAmountTxt, regularCashbackBalance, balance.regular, balanceFirstLineAnimator);
                    break;
                case CashbackPanelType.Payback:
                    SetBalanceWithAnimation(_secondLineTextSwitcherCoinsAmountTxt, paybackBalance, balance.payback, balanceFirstLineAnimator);
                    break;
                case CashbackPanelType.RegularCashbackWithPayback:
                    SetBalanceWithAnimation(_firstLineTextSwitcherCoinsAmountTxt, regularCashbackBalance, balance.regular, balanceFirstLineAnimator);
                    SetBalanceWithAnimation(_secondLineTextSwitcherCoinsAmountTxt, paybackBalance, balance.payback, balanceSecondLineAnimator);
                    break;
                case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                    SetBalanceWithAnimation(_firstLineTextSwitcherCoinsAmountTxt, regularCashbackBalance, balance.regular, balanceFirstLineAnimator);
                    break;
                case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                    SetBalanceWithAnimation(_firstLineTextSwitcherCoinsAmountTxt, regularCashbackBalance, balance.regular, balanceFirstLineAnimator);
                    SetBalanceWithAnimation(_secondLineTextSwitcherCoinsAmountTxt, goldenBonusBalance, balance.goldenBonus, balanceSecondLineAnimator);
                    break;
                case CashbackPanelType.PaybackUnavailableActiveCashback:
                    SetBalanceWithAnimation(_secondLineTextSwitcherCoinsAmountTxt, goldenBonusBalance, balance.goldenBonus, balanceFirstLineAnimator);
                    break;
            }
            regularCashbackBalance = balance.regular;
            paybackBalance = balance.payback;
            goldenBonusBalance = balance.goldenBonus;
        }

        /// <summary>
        /// Splits the message at the first slash: "Title/42" puts "Title" in the title node and
        /// "42" in the second node, and "A/B/C" gives "A" and "B/C"; a null, empty or slash-free
        /// message falls back to the default tooltip text.
        /// </summary>
        private void SetTooltipDisabledMode(AbstractTextRendererNode titleNode, AbstractTextRendererNode noCashbackNode, string message)
        {
            if (string.IsNullOrEmpty(message))
            {
                SetTooltipDefaultText(titleNode, noCashbackNode);
                return;
            }
            var index = message.IndexOf("/");
            if (index >= 0)
            {
                var title = message.Substring(0, index);
                var number = message.Substring(index + 1);
                titleNode.ChangeText(title);
                noCashbackNode.ChangeText(number);
            }
            else
            {
                SetTooltipDefaultText(titleNode, noCashbackNode);
            }
        }

        /// <summary>
        /// Writes through TextRenderer directly and clears the second node, so an unavailable line
        /// shows only the default title.
        /// </summary>
        private void SetTooltipDefaultText(AbstractTextRendererNode titleNode, AbstractTextRendererNode noCashbackNode)
        {
            titleNode.TextRenderer.Text = CashBackDefaultTooltipText;
            noCashbackNode.TextRenderer.Text = String.Empty;
        }

        /// <summary>
        /// An unknown type leaves action null, so nothing is posted and the icon stays at the
        /// default set by ResetIconState.
        /// </summary>
        private void UpdateRegularCashbackIcon(RegularCashbackTypes state)
        {
            regularCashbackStates.TryGetValue(state, out Action action);
            action?.Invoke();
        }

        /// <summary>
        /// Also posts the default tooltip state and clears the visibility flag, so every
        /// UpdatePanel closes an open tooltip without posting a hide event.
        /// </summary>
        private void ResetIconState()
        {
            CashbackIconContainer_Default();
            PaybackIconContainer_Default();
            GoldenBonusIconAnimations_Hide();
            CashbackTooltip_Default();
            isBalanceTooltipVisible = false;
        }

        #endregion

        #region Customization

        /// <summary>
        /// Meant to be called repeatedly; it does nothing while the tooltip is closed or while an
        /// auto-hide timer is already pending.
        /// </summary>
        public void StartAutoHidePanel()
        {
            if (isBalanceTooltipVisible && balanceAutoHideTimer == null)
            {
                AutoHideBalancePanel();
            }
        }

        /// <summary>
        /// Hides at once if the tooltip has been open for at least MinShowingTimeMs, or else waits
        /// out the remainder; for example, opened 2000 ms ago gives a 3000 ms timer, and opened
        /// 6000 ms ago hides immediately.
        /// </summary>
        private void AutoHideBalancePanel()
        {
            var startTimeMs = TypeExtensions.ToUnixTimeTotalMilliseconds(DateTime.UtcNow);
            var lastClickTimeMs = TypeExtensions.ToUnixTimeTotalMilliseconds(balancePanelOpenedTime);
            var deltaMs = startTimeMs - lastClickTimeMs;
            if (deltaMs >= MinShowingTimeMs)
            {
                HideBalancePanel();
            }
            else
            {
                var timeToEndMs = MinShowingTimeMs - deltaMs;
                // Although the timer is created in Loop mode, HideBalancePanel disposes it on its
                // first Elapsed.
                balanceAutoHideTimer = new GameTimer(timeToEndMs, Game.FramePulse, GameTimer.TimerMode.Loop);
                balanceAutoHideTimer.Elapsed += HideBalancePanel;
                balanceAutoHideTimer.Start();
            }
        }

        /// <summary>
        /// Plays a random icon animation for the balance that is affected;
        /// RegularCashbackWithPayback animates the payback icon, and NoCashback and the golden
        /// bonus types play nothing.
        /// </summary>
        public void StartAnimationWhenLostCoins()
        {
            switch (panelType)
            {
                case CashbackPanelType.RegularCashback:
                    ShowCashbackBalanceUpdatedAnimation();
                    break;
                case CashbackPanelType.Payback:
                    ShowPaybackBalanceUpdatedAnimation();
                    break;
                case CashbackPanelType.RegularCashbackWithPayback:
                    ShowPaybackBalanceUpdatedAnimation();
                    break;
                case CashbackPanelType.RegularCashbackWithPaybackUnavailable:
                    ShowCashbackBalanceUpdatedAnimation();
                    break;
            }
        }

        /// <summary>
        /// random.Next(0, Length) returns 0 or 1 for these two-entry arrays, so each animation is
        /// equally likely.
        /// </summary>
        public void ShowPaybackBalanceUpdatedAnimation()
        {
            paybackIconAnimation[random.Next(0, paybackIconAnimation.Length)].Invoke();
        }
        public void ShowCashbackBalanceUpdatedAnimation()
        {
            regularIconAnimation[random.Next(0, regularIconAnimation.Length)].Invoke();
        }

        /// <summary>
        /// Only the two golden bonus panel types react; every other type plays nothing.
        /// </summary>
        public void StartAnimationWhenWinAnyCoins()
        {
            switch (panelType)
            {
                case CashbackPanelType.RegularCashbackWithGoldenBonusAndPayback:
                case CashbackPanelType.PaybackUnavailableActiveCashback:
                    GoldenBonusIconAnimations_ShowAnimation();
                    break;
            }
        }

        /// <summary>
        /// With the tooltip open, the animator is disposed and then a new 500 ms linear
        /// interpolation from previousValue to newValue is started on it, with every step written
        /// through SetBalance; with it closed, the final value is written at once.
        /// </summary>
        private void SetBalanceWithAnimation(AbstractTextRendererNode balanceNode, double previousValue, double newValue, Animator animator)
        {
            if (isBalanceTooltipVisible)
            {
                animator.Dispose();
                animator.Interpolation(
                    BalanceAnimationTimeMs, previousValue, newValue,
                    d => SetBalance(balanceNode, d), MathHelper.LinearInterpolation);
            }
            else
            {
                SetBalance(balanceNode, newValue);
            }
        }

        /// <summary>
        /// Rounds half away from zero, so 1234.5 becomes 1235, then uses the pattern returned by
        /// the plural resolver for that number as the format string, with ToCommaSeparatedString's
        /// result placed at {0}.
        /// </summary>
        private void SetBalance(AbstractTextRendererNode balanceNode, double value)
        {
            var number = Math.Round(value, MidpointRounding.AwayFromZero);
            balanceNode.TextRenderer.Text = string.Format(textResolver.Resolve(number), number.ToCommaSeparatedString());
        }

        #endregion

        #region States

        #region cashback tooltip

        /// <summary>
        /// Each method in this region and below posts one named event to a node's state machine;
        /// the string has to equal an event name the node's state machine handles.
        /// </summary>
        public void CashbackTooltip_Default()
        {
            _cashbackTooltip.PostStateMachineEvent("default");
        }

        public void CashbackTooltip_ShowTooltip()
        {
            _cashbackTooltip.PostStateMachineEvent("ShowTooltip");
        }

        public void CashbackTooltip_HideTooltip()
        {
            _cashbackTooltip.PostStateMachineEvent("HideTooltip");
        }

        public void CashbackTooltip_ShowTooltipPromo()
        {
            _cashbackTooltip.PostStateMachineEvent("ShowTooltipPromo");
        }

        public void CashbackTooltip_HideTooltipPromo()
        {
            _cashbackTooltip.PostStateMachineEvent("HideTooltipPromo");
        }

        #endregion

        #region second line text switcher

        /// <summary>
        /// Switches the second balance line between the unavailable text, the coin amount and the
        /// payback unavailable text.
        /// </summary>
        public void SecondLineTextSwitcher_ShowCashbackUnavailable()
        {
            _secondLineTextSwitcher.PostStateMachineEvent("ShowCashbackUnavailable");
        }

        public void SecondLineTextSwitcher_ShowCoinsAmount()
        {
            _secondLineTextSwitcher.PostStateMachineEvent("ShowCoinsAmount");
        }

        public void SecondLineTextSwitcher_ShowPaybackUnavailable()
        {
            _secondLineTextSwitcher.PostStateMachineEvent("ShowPaybackUnavailable");
        }

        #endregion

        #region cashback btn in tooltip

        /// <summary>
        /// Posts the up event to the tooltip button's state machine.
        /// </summary>
        public void CashbackTooltipBtn_Up()
        {
            _cashbackTooltipBtn.PostStateMachineEvent("up");
        }

        #endregion

        #region first line text switcher

        /// <summary>
        /// Same three states as the second line switcher, applied to the first balance line.
        /// </summary>
        public void FirstLineTextSwitcher_ShowCashbackUnavailable()
        {
            _firstLineTextSwitcher.PostStateMachineEvent("ShowCashbackUnavailable");
        }

        public void FirstLineTextSwitcher_ShowCoinsAmount()
        {
            _firstLineTextSwitcher.PostStateMachineEvent("ShowCoinsAmount");
        }

        public void FirstLineTextSwitcher_ShowPaybackUnavailable()
        {
            _firstLineTextSwitcher.PostStateMachineEvent("ShowPaybackUnavailable");
        }

        #endregion

        #region timer container

        /// <summary>
        /// Called from SetExpireTime, which keeps the timer hidden whenever the expiry is not
        /// positive.
        /// </summary>
        public void TimerContainer_HideTimer()
        {
            _timerContainer.PostStateMachineEvent("HideTimer");
        }

        public void TimerContainer_ShowTimer()
        {
            _timerContainer.PostStateMachineEvent("ShowTimer");
        }

        #endregion

        #region cashback btn

        /// <summary>
        /// Posts the up event to the main icon button's state machine.
        /// </summary>
        public void CashbackBtn_Up()
        {
            _cashbackBtn.PostStateMachineEvent("up");
        }

        #endregion

        #region golden bonus icon animations

        /// <summary>
        /// ResetIconState posts hide here on every UpdatePanel, before the golden bonus types post
        /// ShowStatic.
        /// </summary>
        public void GoldenBonusIconAnimations_Hide()
        {
            _goldenBonusIconAnimations.PostStateMachineEvent("hide");
        }

        public void GoldenBonusIconAnimations_ShowStatic()
        {
            _goldenBonusIconAnimations.PostStateMachineEvent("ShowStatic");
        }

        public void GoldenBonusIconAnimations_ShowAnimation()
        {
            _goldenBonusIconAnimations.PostStateMachineEvent("ShowAnimation");
        }

        #endregion

        #region payback icon animations

        /// <summary>
        /// ShowAnimation1 and ShowAnimation2 are the two entries picked at random by
        /// ShowPaybackBalanceUpdatedAnimation.
        /// </summary>
        public void PaybackIconAnimations_ShowStatic()
        {
            _paybackIconAnimations.PostStateMachineEvent("ShowStatic");
        }

        public void PaybackIconAnimations_ShowAnimation1()
        {
            _paybackIconAnimations.PostStateMachineEvent("ShowAnimation1");
        }

        public void PaybackIconAnimations_ShowAnimation2()
        {
            _paybackIconAnimations.PostStateMachineEvent("ShowAnimation2");
        }

        #endregion

        #region payback icon container

        /// <summary>
        /// UpdateIcon posts default here through ResetIconState before showing the deluxe or
        /// inactive deluxe payback icon.
        /// </summary>
        public void PaybackIconContainer_Default()
        {
            _paybackIconContainer.PostStateMachineEvent("default");
        }

        public void PaybackIconContainer_ShowDisabledPayback()
        {
            _paybackIconContainer.PostStateMachineEvent("ShowDisabledPayback");
        }

        public void PaybackIconContainer_ShowBasicPayback()
        {
            _paybackIconContainer.PostStateMachineEvent("ShowBasicPayback");
        }

        public void PaybackIconContainer_ShowPaybackPlus()
        {
            _paybackIconContainer.PostStateMachineEvent("ShowPaybackPlus");
        }

        public void PaybackIconContainer_ShowPaybackDeluxe()
        {
            _paybackIconContainer.PostStateMachineEvent("ShowPaybackDeluxe");
        }

        public void PaybackIconContainer_ShowPaybackDeluxeInactive()
        {
            _paybackIconContainer.PostStateMachineEvent("ShowPaybackDeluxeInactive");
        }

        #endregion

        #region cashback icon animations

        /// <summary>
        /// The two animation methods here are the entries picked at random by
        /// ShowCashbackBalanceUpdatedAnimation.
        /// </summary>
        public void CashbackIconAnimations_ShowStatic()
        {
            _cashbackIconAnimations.PostStateMachineEvent("ShowStatic");
        }

        public void CashbackIconAnimations_ShowAnimation1()
        {
            _cashbackIconAnimations.PostStateMachineEvent("ShowAnimation1");
        }

        public void CashbackIconAnimations_ShowAnimation2()
        {
            _cashbackIconAnimations.PostStateMachineEvent("ShowAnimation2");
        }

        #endregion

        #region cashback icon container

        /// <summary>
        /// These states are reached through the regularCashbackStates map, and the default state is
        /// also posted by ResetIconState.
        /// </summary>
        public void CashbackIconContainer_Default()
        {
            _cashbackIconContainer.PostStateMachineEvent("default");
        }

        public void CashbackIconContainer_ShowRegularCashback()
        {
            _cashbackIconContainer.PostStateMachineEvent("ShowRegularCashback");
        }

        public void CashbackIconContainer_ShowTwoPassesIcon()
        {
            _cashbackIconContainer.PostStateMachineEvent("ShowTwoPassesIcon");
        }

        public void CashbackIconContainer_ShowPrasInClubCashback()
        {
            _cashbackIconContainer.PostStateMachineEvent("ShowPrasInClubCashback");
        }

        public void CashbackIconContainer_ShowPrasCashback()
        {
            _cashbackIconContainer.PostStateMachineEvent("ShowPrasCashback");
        }

        #endregion

        #region sacks

        /// <summary>
        /// Each sack node under the cashback icon container has its own static state and two
        /// animation states, posted by these methods.
        /// </summary>
        public void PinkSack_ShowStatic()
        {
            _pinkSack.PostStateMachineEvent("ShowStatic");
        }

        public void PinkSack_ShowAnimation1()
        {
            _pinkSack.PostStateMachineEvent("ShowAnimation1");
        }

        public void PinkSack_ShowAnimation2()
        {
            _pinkSack.PostStateMachineEvent("ShowAnimation2");
        }

        public void GoldSack_ShowStatic()
        {
            _goldSack.PostStateMachineEvent("ShowStatic");
        }

        public void GoldSack_ShowAnimation1()
        {
            _goldSack.PostStateMachineEvent("ShowAnimation1");
        }

        public void GoldSack_ShowAnimation2()
        {
            _goldSack.PostStateMachineEvent("ShowAnimation2");
        }

        public void PinkSackVIP_ShowStatic()
        {
            _pinkSackVIP.PostStateMachineEvent("ShowStatic");
        }

        public void PinkSackVIP_ShowAnimation1()
        {
            _pinkSackVIP.PostStateMachineEvent("ShowAnimation1");
        }

        public void PinkSackVIP_ShowAnimation2()
        {
            _pinkSackVIP.PostStateMachineEvent("ShowAnimation2");
        }
        public void GoldSackPras_ShowStatic()
        {
            _goldSackPras.PostStateMachineEvent("ShowStatic");
        }

        public void GoldSackPras_ShowAnimation1()
        {
            _goldSackPras.PostStateMachineEvent("ShowAnimation1");
        }

        public void GoldSackPras_ShowAnimation2()
        {
            _goldSackPras.PostStateMachineEvent("ShowAnimation2");
        }
        #endregion
        #endregion
   #region GetVisualText

        /// <summary>
        /// Each property reads the text of a hidden template node on every access rather than
        /// caching it, so the tooltip titles follow whatever text that node currently holds.
        /// </summary>
        public string CashBackDefaultTooltipText { get { return TextHelpers.GetVisualText(_cashBackDefaultTooltip); } }

        public string CashBackActiveTooltipText { get { return TextHelpers.GetVisualText(_cashBackActiveTooltip); } }

        public string PayBackActiveTooltipText { get { return TextHelpers.GetVisualText(_payBackActiveTooltip); } }

        public string CashBackGoldenBonusTooltipText { get { return TextHelpers.GetVisualText(_cashBackGoldenBonusTooltip); } }

        /// <summary>
        /// Visible text of the plural coin templates, one per plural form, the same nodes whose ids
        /// match the resolver key pattern.
        /// </summary>
        public string CoinsPluralTxtZeroText { get { return TextHelpers.GetVisualText(_coinsPluralTxt_zero); } }

        public string CoinsPluralTxtOneText { get { return TextHelpers.GetVisualText(_coinsPluralTxt_one); } }

        public string CoinsPluralTxtTwoText { get { return TextHelpers.GetVisualText(_coinsPluralTxt_two); } }

        public string CoinsPluralTxtFewText { get { return TextHelpers.GetVisualText(_coinsPluralTxt_few); } }

        public string CoinsPluralTxtManyText { get { return TextHelpers.GetVisualText(_coinsPluralTxt_many); } }

        public string CoinsPluralTxtOtherText { get { return TextHelpers.GetVisualText(_coinsPluralTxt_other); } }

        #endregion
    }
}
