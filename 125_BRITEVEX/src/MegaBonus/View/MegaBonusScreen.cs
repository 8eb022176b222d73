/*
 * Presents a wheel bonus popup in two modes chosen by ViewBonusType, MegaBonus or GoldenSpin, and
 * turns calls from its owner into state-machine events on scene nodes, text updates and timed
 * waits. Button clicks and named scene events go out through the public C# events, while the owner
 * drives the visuals through methods such as SetupInitialData, ShowElements, StartSpin,
 * StopAtSector and SetResultPanelData. Most methods read _megaBonusOptions, so SetupInitialData
 * must run first, and ViewBonusType should be set before anything that branches on mode.
 * Asynchronous steps wait either on fixed GameTimer delays or on the Done event of a state's enter
 * action. _trsEnabled and _megaBonusOptions are state that later calls depend on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Autofac;
using ContentSystem.Scenes;
using Core.Utils;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using SF.Common.Settings;
using BRITEVEX.Promotions.Model;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.MegaBonus.Model;
using BRITEVEX.MegaBonus.Tools;
using BRITEVEX.MegaBonus.View.Wheel;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.MegaBonus;
using BRITEVEX.TimeBonuses.API.Model;
using BRITEVEX.TimeBonuses.API.Model.MegaBonus.Spin;
using BRITEVEX.Trs.API.Contracts.UI;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.MegaBonus.View
{
    [SceneResource("MegaBonus/scene@.object", ScreenConstructor.Static, SceneVersion.V1)]
    public partial class MegaBonusScreen : PopupV3<Unit>
    {
        /// <summary>
        /// Each event starts with an empty delegate, so the click handlers below can invoke it
        /// without a null check even when nothing has subscribed.
        /// </summary>
        public event Action Spin = delegate {};
        /// <summary>
        /// The bool tells subscribers whether sharing was requested: the collect button passes the
        /// share checkbox's Checked value, while the central collect button always passes false.
        /// </summary>
        public event Action<bool> Collect  = delegate {};
        public event Action CancelGoldenSpin = delegate {};
        public event Action GiveFriendsPermissionClick = delegate {};
        public event Action GoldenSoundStarted = delegate {};

        public ContainerNode ExtraBenefitsContainer
        {
            get { return _extraBenefitsBox; }
        }

        public ContainerNode CoinsAnimationContainer
        {
            get { return _containerAnimation; }
        }

        /// <summary>
        /// Built in the constructor around _wheelBtn; its Wedges list is what the wedge configs and
        /// AddNewBlackWedge change.
        /// </summary>
        public WheelComponent Wheel { get; }

        /// <summary>
        /// Raised whenever the wheel button's state machine emits "update_values", through the
        /// filter added in the constructor.
        /// </summary>
        public event Action UpdatingGoldenValues = delegate {};

        private readonly INavigationStack _navigationStack;
        private readonly TouchHook.Factory _touchHookFactory;
        private readonly IRewardsCustomizer _rewardsCustomizer;
        private readonly IMegaBonusValuesFormatter _valuesFormatter;
        private MegaBonusScreenLucy _lucyView;
        private readonly WebImageNode _goldenBgNode;
        /// <summary>
        /// Maps the seven LoyaltyStatus values handled here to their display texts;
        /// SetTierInMultiplyingAnimation falls back to the given name for other statuses, but
        /// ApplyTotalRewardsSocialView indexes it directly and throws KeyNotFoundException for a
        /// status that is not a key.
        /// </summary>
        private readonly Dictionary<LoyaltyStatus, string> _tierNames;
        /// <summary>
        /// Stays null until SetupInitialData, and most methods below dereference it, so calling
        /// them earlier throws NullReferenceException.
        /// </summary>
        private MegaBonusOptions _megaBonusOptions;
        /// <summary>
        /// Set only by WithShareValueHolder, so OnShow and Dispose treat it as optional.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;

        public MegaBonusScreen(ContainerNode rootSceneObject, INavigationStack navigationStack, TouchHook.Factory touchHookFactory, UIFactory uiFactory,
            IHierarchicContentManager contentManager, IRewardsCustomizer rewardsCustomizer, IMegaBonusValuesFormatter valuesFormatter, WebImageLoader webImageLoader) : base(rootSceneObject, contentManager)
        {
            _navigationStack = navigationStack;
            _touchHookFactory = touchHookFactory;
            _rewardsCustomizer = rewardsCustomizer;
            _valuesFormatter = valuesFormatter;
            
            _tierNames = new Dictionary<LoyaltyStatus, string>
            {
                {LoyaltyStatus.Bronze, TierNameBronzeText},
                {LoyaltyStatus.Silver, TierNameSilverText},
                {LoyaltyStatus.Gold, TierNameGoldText},
                {LoyaltyStatus.Platinum, TierNamePlatinumText},
                {LoyaltyStatus.Diamond, TierNameDiamondText},
                {LoyaltyStatus.RoyalDiamond, TierNameRoyalDiamondText},
                {LoyaltyStatus.BlackDiamond, TierNameBlackDiamondText},
            };

            // The click handlers only forward to an event or a local handler; the screen itself
            // does not start the spin or collect anything.
            _wheelBtn.Clicked += () => Spin();
            _collectBtn.Clicked += () => Collect(_shareChb.Checked);
            _collectCentralBtn.Clicked += () => Collect(false);
            // The central collect button starts disabled and is enabled only by ShowCollectButton,
            // after its 1500 ms delay.
            _collectCentralBtn.Disabled = true;
            _closeBtn.Clicked += () => CancelGoldenSpin();
            _moreCoinsBtn.Clicked += () => GiveFriendsPermissionClick();
            _frendsBonusBtn.Clicked += OnFriendsBonusBtn_Clicked;
            _lucyBonusButton.Clicked += OnLikeBonusBtnClicked;
            
            // These filters turn named events from the scene's state machines into the
            // GoldenSoundStarted and UpdatingGoldenValues C# events.
            _megaBonus.EventFilters.Add(new EventFilterByEventName("goldenSoundStarted", () => GoldenSoundStarted()));
            _wheelBtn.EventFilters.Add(new EventFilterByEventName("update_values", () => UpdatingGoldenValues()));

            Wheel = new WheelComponent(uiFactory, _wheelBtn, _valuesFormatter);

            _lucyView = uiFactory.CreateAndInitialize<MegaBonusScreenLucy>();
            _lucy.AddChild(_lucyView);
            _lucyView.PlayIdle();
            
            // The downloaded golden background sits over a default image; OnGoldenBgLoaded hides
            // the default only when loading succeeds, so a failed load leaves the default visible.
            _goldenBgNode = new WebImageNode(_goldenSpinBackgroundHolder.Game, webImageLoader, true);
            _goldenBgNode.Loaded += OnGoldenBgLoaded;
            
            _goldenSpinBackgroundHolder.AddChild(_goldenBgNode);

            // Puts the main state machine into "empty" and hides the spin arrow before any data
            // has been set.
            MegaBonus_Empty();
            WheelBtn_ArrowHide();
        }

        public void SetCentralButtonActive(bool active)
        {
            // The mapping is inverted: active true clears Hidden, false sets it.
            _centralBtn.Hidden = !active;
        }

        private void OnGoldenBgLoaded(bool isLoaded)
        {
            if (isLoaded)
            {
                _goldenSpinBackgroundDefault.Hidden = true;
            }
        }

        /// <summary>
        /// Returns this so the call can be chained where the screen is created; without it there is
        /// no share-setting decorator.
        /// </summary>
        public MegaBonusScreen WithShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, _shareChb);
            return this;
        }

        public override void OnShow()
        {
            // Re-reads the share setting into the checkbox each time the popup is shown.
            _checkBoxStateDecorator?.UpdateCheckBoxState();
        }

        public void StopBackgroundSounds()
        {
            // Posts "s" now and also subscribes it to GoldenSoundStarted, so it is posted again
            // each time the scene reports that event; each call adds one more subscription.
            MegaBonus_S();
            GoldenSoundStarted += MegaBonus_S;
        }

        public void StartBackgroundSounds()
        {
            MegaBonus_Golden();
        }

        /// <summary>
        /// Settable only from outside; every mode check below compares against MegaBonus or
        /// GoldenSpin, and for any other value those branches do nothing.
        /// </summary>
        public BonusTypeId ViewBonusType { private get; set; }

        /// <summary>
        /// Set to true only by ApplyTotalRewardsSocialView and never cleared here; it makes
        /// HidePanelsAsync hide the rewards panel and lets HandleFriendsBonusButtonClickedForTrs
        /// take over the friends bonus click.
        /// </summary>
        private bool _trsEnabled;
        protected override void Dispose(bool disposing)
        {
            // Runs whether or not disposing is true, so the screen leaves the navigation stack on
            // both paths; the managed clean-up below runs only when disposing.
            _navigationStack.Unregister(this);
            if (disposing)
            {
                _checkBoxStateDecorator.DisposeIfNotNull();
                _goldenBgNode.Loaded -= OnGoldenBgLoaded;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The back button behaves like the close button and raises CancelGoldenSpin.
        /// </summary>
        protected override void OnBackButton()
        {
            CancelGoldenSpin();
        }

        public void SetupInitialData(MegaBonusOptions megaBonusOptions)
        {
            _megaBonusOptions = megaBonusOptions;
            // Also writes the maximum-win texts on the black wedge panels, so they are filled
            // before ShowElements runs.
            SetMaxWinValue(_megaBonusOptions.MaximumWinValue);
        }

        /// <summary>
        /// All three read the same mode and options: wedges are configured first, then panels and
        /// banners, then the arrow.
        /// </summary>
        public void ShowElements()
        {
            ShowSpecialWedges();
            ShowBonusBanners();
            ShowSpinArrow();
        }

        private void ShowBonusBanners()
        {
            // Stays false in MegaBonus mode, so the fast panel show runs only for a golden spin
            // that is not being restored.
            var needToShowPanel = false;

            switch (ViewBonusType)
            {
                case BonusTypeId.MegaBonus:
                    ShowBannersOnMegaBonus();
                    break;
                case BonusTypeId.GoldenSpin:
                    needToShowPanel = NeedToShowBannersOnGoldenSpin();
                    break;
            }

            if(needToShowPanel)
            {
                ShowPanelFast();
            }
        }

        private void ShowSpinArrow()
        {
            // The arrow is set up only in MegaBonus mode; golden spin hides it in ShowPanelFast.
            if (ViewBonusType != BonusTypeId.MegaBonus)
                return;

            if (_megaBonusOptions.BlackWedgeMultiplierEnabled)
            {
                Arrow_DefaultBlack();
                // Invariant culture keeps the decimal separator a period whatever the user's
                // locale.
                _blackMultiplierTxt.TextLineRenderer.Text = _megaBonusOptions.BlackWedgePercents.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                Arrow_DefaultRaund();
            }
        }

        private void ShowBannersOnMegaBonus()
        {
            GetMoreButtonContainer_HideElement();
            MegaBonus_Empty();
        }

        private void ShowBlackWedgePanel()
        {
            if (ViewBonusType == BonusTypeId.MegaBonus)
            {
                Panel_BlackWedge();
            }
            else
            {
                Panel_BlackWedgeGoldenSpin();
            }
        }

        /// <summary>
        /// Chooses the VIP or regular multiplier panel and writes the same culture-invariant
        /// percentage either way.
        /// </summary>
        private void ShowBlackWedgeMultiplierPanel()
        {
            if (_megaBonusOptions.BlackWedgeMultiplierVipEnabled)
            {
                Panel_BlackWedgeVIPSpecial();
            }
            else
            {
                Panel_BlackWedgeSpecial();
            }

            _blackWedgePercentTxt.TextLineRenderer.Text = _megaBonusOptions.BlackWedgePercents.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns false only in restoring mode, and then changes nothing; otherwise it may show
        /// the multiplier panel, sets the bonanza indicator to match IsBonanzaActive, and returns
        /// true.
        /// </summary>
        private bool NeedToShowBannersOnGoldenSpin()
        {
            if (_megaBonusOptions.IsRestoringMode)
            {
                return false; // At this point panels shouldn't be shown
            }

            // The multiplier panel is shown only when the multiplier is enabled but not enabled
            // for golden spins.
            if (_megaBonusOptions.BlackWedgeMultiplierEnabled && !_megaBonusOptions.BlackWedgeMultiplierOnGoldenSpinEnabled)
            {
                ShowBlackWedgeMultiplierPanel();
            }

            if (_megaBonusOptions.IsBonanzaActive)
            {
                WWBIndication_ShowElement();
            }
            else
            {
                WWBIndication_HideElement();
            }

            return true;
        }

        /// <summary>
        /// Any mode other than the two listed leaves the wedges untouched.
        /// </summary>
        private void ShowSpecialWedges()
        {
            switch (ViewBonusType)
            {
                case BonusTypeId.MegaBonus:
                    ShowSpecialWedgesOnMegaBonus();
                    break;
                case BonusTypeId.GoldenSpin:
                    ShowSpecialWedgesOnGoldenSpin();
                    break;
            }
        }

        /// <summary>
        /// Each branch first resets the wedges to the default config and then applies the
        /// bonus-wedge config on top, so changes from an earlier round do not carry over; only the
        /// bonus config and the circle event differ.
        /// </summary>
        private void ShowSpecialWedgesOnMegaBonus()
        {
            if (_megaBonusOptions.TwoWhiteWedgesEnabled)
            {
                WheelWedgesConfigs.ApplyDefaultConfig(Wheel.Wedges);
                WheelWedgesConfigs.ApplyBonusWedges(Wheel.Wedges, WheelWedgesConfigs.DoubleWhiteConfig);
                WheelBtn_DefaultCircleTwoWhiteWedges();
            }
            else
            {
                WheelWedgesConfigs.ApplyDefaultConfig(Wheel.Wedges);
                WheelWedgesConfigs.ApplyBonusWedges(Wheel.Wedges, WheelWedgesConfigs.BlackWhiteConfig);
                WheelBtn_DefaultCircle();
            }
        }

        /// <summary>
        /// Same two-step pattern as the mega bonus version, but starting from the golden config.
        /// </summary>
        private void ShowSpecialWedgesOnGoldenSpin()
        {
            if (_megaBonusOptions.TwoWhiteWedgesEnabled)
            {
                WheelWedgesConfigs.ApplyGoldenConfig(Wheel.Wedges);
                WheelWedgesConfigs.ApplyBonusWedges(Wheel.Wedges, WheelWedgesConfigs.DoubleWhiteConfig);
                WheelBtn_GoldenCircleTwoWhiteWedges();
            }
            else
            {
                WheelWedgesConfigs.ApplyGoldenConfig(Wheel.Wedges);
                WheelWedgesConfigs.ApplyBonusWedges(Wheel.Wedges, WheelWedgesConfigs.BlackWhiteConfig);
                WheelBtn_GoldenCircle();
            }
        }

        public void ToGoldenView()
        {
            MegaBonus_GoldenRaundStatic();
            // With final value enabled the central button shows the empty spin state instead of
            // the static spin-now state.
            if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                CentralBtn_SpinEmpty();
            }
            else
            {
                CentralBtn_SpinNowStatic();
            }
            WheelBtn_Zv1();
        }

        /// <summary>
        /// Shows the circle, waits 900 ms of game time, then writes the values to the wedges, so
        /// the values change only after the circle has had that long to appear.
        /// </summary>
        public async Task SetGoldenSpinData(double[] value, long maxWin)
        {
            SetMaxWinValue(maxWin);
            WheelBtn_ShowCircle();
            await GameTimer.Wait(900, FramePulse);
            Wheel.SetValues(value);
        }

        /// <summary>
        /// The returned task covers only a fixed 870 ms wait; SwapPanels is async void, so its wait
        /// for the panel-hide action is not part of it.
        /// </summary>
        public Task SetBuyGoldenSpinState(string goldenSpinCost, bool trsEnabled)
        {
            MegaBonus_GoldenRaund();
            WheelBtn_WheelIgnitesStatic();
            if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                CentralBtn_SpinEmpty();
            }
            else
            {
                CentralBtn_Golden();
            }            
            WheelBtn_Zv1();
            CloseBtn_Up2();
            Glint_Golden();
            WheelBtn_WheelRefresh();
            // Passes the caller's flag; HidePanelsAsync separately checks _trsEnabled, so with
            // both true the disappearance event is posted twice.
            SwapPanels(trsEnabled);

            // Both price labels get the same cost; which one the player sees depends on whether
            // ShowGoldenBonusSpinButton posted SbAppear or GoldenAppear.
            _priceText.TextLineRenderer.Text = goldenSpinCost;
            _priceTextSb.TextLineRenderer.Text = goldenSpinCost;

            return GameTimer.Wait(870, FramePulse);
        }

        /// <summary>
        /// Fills the tier name, icon and percent and restarts the sector glow, then resets with a
        /// fire-and-forget hideReward before awaiting tierReward and hideReward in turn, so the
        /// task ends once the reward is hidden again.
        /// </summary>
        public async Task ShowTrsMultiplyingAnim(LoyaltyStatus userTier, string tierName, int trsModifierPercent)
        {
            SetTierInMultiplyingAnimation(userTier, tierName);
            _tierBenefitPercentTxt.ChangeText(trsModifierPercent);
            ShowMultiplyingAnimation();
            WheelBtn_HideReward();
            await _wheelBtn.PostStateMachineEventAsync("tierReward");
            await _wheelBtn.PostStateMachineEventAsync("hideReward");
        }

        /// <summary>
        /// Same awaited show-then-hide sequence as the tier version, without the initial reset or
        /// any tier text.
        /// </summary>
        public async Task ShowFriendsMultiplyingAnim(int friendsModifierPercent)
        {
            _friendsBenefitPercentTxt.ChangeText(friendsModifierPercent);
            ShowMultiplyingAnimation();
            await _wheelBtn.PostStateMachineEventAsync("friendsReward");
            await _wheelBtn.PostStateMachineEventAsync("hideReward");
        }

        public async Task ShowInnerCircleMultiplyingAnim(int prasModifierPercent)
        {
            _innerCircleRewardTxt.ChangeText(prasModifierPercent);
            ShowMultiplyingAnimation();
            await _wheelBtn.PostStateMachineEventAsync("innerCircleReward");
            await _wheelBtn.PostStateMachineEventAsync("hideReward");
        }

        /// <summary>
        /// The modifier is a double, unlike the integer percents of the other multiplying
        /// animations.
        /// </summary>
        public async Task ShowMegaBonanzaMultiplyingAnim(double boosterModifier)
        {
            _megaBonanzaRewardTxt.ChangeText(boosterModifier);
            ShowMultiplyingAnimation();
            await _wheelBtn.PostStateMachineEventAsync("megaBonanza");
            await _wheelBtn.PostStateMachineEventAsync("hideReward");
        }

        /// <summary>
        /// Waits 1500 ms before swapping the central button for the collect button and enabling it.
        /// </summary>
        public async Task ShowCollectButton()
        {
            await GameTimer.Wait(1500, FramePulse);
            _centralBtn.Hidden = true;
            CollectCentralBtnStates_CollectAppear();
            _collectCentralBtn.Disabled = false;
        }

        /// <summary>
        /// Reverses ShowCollectButton at once; it contains no await, so it completes synchronously
        /// and returns a finished task.
        /// </summary>
        public async Task HideCollectButton()
        {
            CollectCentralBtnStates_CollectHide();
            _centralBtn.Hidden = false;
            _collectCentralBtn.Disabled = true;
        }

        /// <summary>
        /// A fixed 2000 ms wait; nothing here checks that the highlight round has actually started.
        /// </summary>
        public Task WaitWheelHighlightRoundInit()
        {
            return GameTimer.Wait(2000, FramePulse);
        }

        /// <summary>
        /// Three outcomes: SbAppear when buying and the second argument is true, GoldenAppear when
        /// buying otherwise, SpinNow when not buying.
        /// </summary>
        public void ShowGoldenBonusSpinButton(bool isBuyingGoldenSpin, bool canBePurchaseWithSlotoBucks)
        {
            if (isBuyingGoldenSpin)
            {
                if (canBePurchaseWithSlotoBucks)
                {
                    CentralBtn_SbAppear();
                }
                else
                {
                    CentralBtn_GoldenAppear();
                }
            }
            else
            {
                CentralBtn_SpinNow();
            }
        }

        /// <summary>
        /// Posting glow hide then show restarts the glow, followed by the default circle and then
        /// the golden update circle; none of the four is awaited.
        /// </summary>
        private void ShowMultiplyingAnimation()
        {
            WheelBtn_HideSectorGlow();
            WheelBtn_ShowSectorGlow();
            WheelBtn_DefaultCircle();
            WheelBtn_GoldenUpdateCircle();
        }

        private void SetTierInMultiplyingAnimation(LoyaltyStatus userTier, string tierName)
        {
            // Prefers the text from _tierNames and upper-cases the given name only for a status
            // with no entry; a null tierName throws in that case.
            _tierNameTxt.ChangeText(_tierNames.ContainsKey(userTier) ? _tierNames[userTier] : tierName.ToUpper());

            // A status outside the seven cases posts no icon event and keeps the previous icon.
            switch (userTier)
            {
                case LoyaltyStatus.Bronze:
                    TrsIcons_Bronze();
                    break;
                case LoyaltyStatus.Silver:
                    TrsIcons_Silver();
                    break;
                case LoyaltyStatus.Gold:
                    TrsIcons_Gold();
                    break;
                case LoyaltyStatus.Platinum:
                    TrsIcons_Platinum();
                    break;
                case LoyaltyStatus.Diamond:
                    TrsIcons_Diamond();
                    break;
                case LoyaltyStatus.RoyalDiamond:
                    TrsIcons_RoyalDiamond();
                    break;
                case LoyaltyStatus.BlackDiamond:
                    TrsIcons_BlackDiamond();
                    break;
            }
        }

        /// <summary>
        /// Every black wedge panel text gets the full formatted value, while the coins text gets
        /// the short form; SetGoldenSpinData passes a long, which converts to double here.
        /// </summary>
        private void SetMaxWinValue(double value)
        {
            var wedgeValue = _valuesFormatter.Format(value);
            foreach (var wedgeTxt in _panelBlackWedgeTxt)
            {
                wedgeTxt.TextLineRenderer.Text = wedgeValue;
            }
            _txtBlackWedgeCoins.TextLineRenderer.Text = _valuesFormatter.ToShort(value);
        }

        /// <summary>
        /// Async void, so callers cannot await it; it hides the current panels, waits for the
        /// panel-hide action, then rebuilds the black wedge panel, the fast panel, the arrow, the
        /// wedges and the banners for the current mode.
        /// </summary>
        private async void SwapPanels(bool trsEnabled)
        {
            if (trsEnabled)
            {
                TrsPanel_TrsDisappearance();
            }
    
            await HidePanelsAsync();
            ShowBlackWedgePanel();
            ShowPanelFast();
            if (ViewBonusType == BonusTypeId.MegaBonus)
            {
                WheelBtn_ArrowAppearance();
            }
            ShowSpecialWedges();
            ShowBonusBanners();
        }

        /// <summary>
        /// The wheel, share checkbox and collect button are re-enabled only when final value is
        /// disabled; with it enabled they keep their current disabled state.
        /// </summary>
        public void SetGoldenSpinState(bool staticRound)
        {
            if (!_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                InitWheel();
            }
            MegaBonus_Empty();
            WheelBtn_Golden();
            if (staticRound)
            {
                MegaBonus_GoldenRaundStatic();
            }
            else
            {
                MegaBonus_GoldenRaund();
            }
            WheelBtn_WheelIgnitesStatic();
            WheelBtn_WheelRefresh();
            CollectBtn_Up();
            CloseBtn_Empty();
            Glint_Golden();
            WheelBtn_Zv1();
            // The label switches to the golden spin text here; SetResultPanelData sets it again by
            // mode.
            _megaBonusLabelText.TextLineRenderer.Text = MegaBonusLabelTextGoldenSpinText;
        }

        public void StartSpin()
        {
            // The wheel button is disabled first, and only InitWheel enables it again, through
            // SetGoldenSpinState when final value is disabled.
            _wheelBtn.Disabled = true;
            // Plays the first SoundPlayerNode child of the spin sound holder directly rather than
            // through a state event.
            _spinButtonSound.GetFirstChild<SoundPlayerNode>().Play();
            WheelBtn_BtnAnim();
            if (ViewBonusType == BonusTypeId.MegaBonus)
            {
                WheelBtn_ArrowDisappearance();
            }
            if (ViewBonusType == BonusTypeId.GoldenSpin && _megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                CentralBtn_SpinNowDisappear();
            }
            // When restoring a golden spin the main state is left as it is instead of being set to
            // "empty".
            if (_megaBonusOptions.IsRestoringMode && ViewBonusType == BonusTypeId.GoldenSpin)
            {
                return;
            }
            MegaBonus_Empty();
        }

        /// <summary>
        /// Waits until the enter action of "wheel_rotate" or "wheel_rotate_1" reports Done,
        /// whichever comes first, then posts the stop event through ContextMarshaller.MarshalAsync
        /// on the game's context; that call is not awaited, so the returned task can finish before
        /// the event is posted.
        /// </summary>
        public async Task StopAtSector(int sectorId)
        {
            var wheelRotateAction = _wheelBtn.StateMachine.FindStateById("wheel_rotate").EnterAction;
            var wheelRotate1Action = _wheelBtn.StateMachine.FindStateById("wheel_rotate_1").EnterAction;

            // Both subscriptions are made before the wait so the race covers either rotation
            // state; each FromEvent task is given its own subscribe and unsubscribe delegates.
            var stopWheelRotateAction = TaskUtils.FromEvent(a => wheelRotateAction.Done += a, a => wheelRotateAction.Done -= a);
            var stopWheelRotate1Action = TaskUtils.FromEvent(a => wheelRotate1Action.Done += a, a => wheelRotate1Action.Done -= a);

            await Task.WhenAny(stopWheelRotateAction, stopWheelRotate1Action);

            ContextMarshaller.MarshalAsync(Game, () =>
                _wheelBtn.PostStateMachineEvent(GetStopSectorState(sectorId)));
        }

        /// <summary>
        /// Builds the stop event name: sector 7 gives "wheel_stop_in_sector7", and sector 4 with
        /// two white wedges enabled gives "wheel_stop_in_sector4_big_win".
        /// </summary>
        private string GetStopSectorState(int sectorId)
        {
            var state = new StringBuilder();
            state.Append("wheel_stop_in_sector");
            state.Append(sectorId);
            if (sectorId == 4 && _megaBonusOptions.TwoWhiteWedgesEnabled)
            {
                state.Append("_big_win");
            }
            return state.ToString();
        }

        /// <summary>
        /// hasPermission picks which text the friends button shows; the four amounts go through the
        /// full formatter, and the label follows the current mode.
        /// </summary>
        public void SetResultPanelData(MegaBonusSpinModel spinModel, bool hasPermission)
        {
            if (hasPermission)
            {
                TxtBtn_FriendsBonusText();
            }
            else
            {
                TxtBtn_MoreCoinsBtn();
            }
            _friendsBonusText.TextLineRenderer.Text =   _valuesFormatter.Format(spinModel.FriendsWinAmount);
            _likeBonusText.TextLineRenderer.Text =      _valuesFormatter.Format(spinModel.TrsWinAmount);
            _megaBonusText.TextLineRenderer.Text =      _valuesFormatter.Format(spinModel.WedgeWinAmount);
            _resultText.TextLineRenderer.Text =         _valuesFormatter.Format(spinModel.TotalWinAmount);
            _megaBonusLabelText.TextLineRenderer.Text = ViewBonusType == BonusTypeId.GoldenSpin ? MegaBonusLabelTextGoldenSpinText : MegaBonusLabelTextMegaBonusText;
        }

        public void ShowBonusBoostedIndication()
        {
            SlotoClubBoostedIndication_Show();
        }

        public void HideBonusBoostedIndication()
        {
            SlotoClubBoostedIndication_Default();
        }

        public void ConfigureLucyBonus()
        {
            // Chooses FbTxtFriendsBonusText when LucyBonusEnabled is true and
            // FbTxtFriendsLikeBonusesText otherwise; ApplyTotalRewardsSocialView always sets the
            // first.
            _fbTxt.TextBlockRenderer.Text = _megaBonusOptions.LucyBonusEnabled ? FbTxtFriendsBonusText : FbTxtFriendsLikeBonusesText;
        }

        public void ShowCollectAnimation()
        {
            // Disables the buttons first, then starts the coin animation.
            DisableButtons();
            CollectBtn_CoinAnimation();
        }

        /// <summary>
        /// Leaves the wheel and close buttons untouched; the central collect button is dimmed only
        /// for a golden spin with final value enabled.
        /// </summary>
        public void DisableButtons()
        {
            _shareChb.Disabled = true;
            _collectBtn.Disabled = true;
            _moreCoinsBtn.Disabled = true;
            _collectCentralBtn.Disabled = true;

            if (ViewBonusType == BonusTypeId.GoldenSpin && _megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                CollectCentralBtnStates_CollectDimmed();
            }
        }

        /// <summary>
        /// Re-enables only the more-coins button; the others disabled by DisableButtons stay
        /// disabled.
        /// </summary>
        public void UpdateButtonsState()
        {
            _moreCoinsBtn.Disabled = false;
        }

        /// <summary>
        /// Hiding leaves Checked as it was, and the collect button still passes that value to
        /// Collect.
        /// </summary>
        public void HideShareCheckbox()
        {
            _shareChb.Visible = false;
            _shareChb.Disabled = true;
            _shareText.Visible = false;
        }

        /// <summary>
        /// Both texts use the current culture's integer format.
        /// </summary>
        public void SetGoldenSpinMultiplier(int multiplier)
        {
            _allWedgesTxt.TextLineRenderer.Text = multiplier.ToString();
            _txtMultiplierBlackWedges.TextLineRenderer.Text = multiplier.ToString();
        }

        public void SetFriendsBonusMultiplier(double multiplier)
        {
            // Math.Round with no mode rounds halves to even: 1.5 becomes 2 and shows the promo
            // with "2", 2.5 also becomes 2, and 1.4 becomes 1, which hides the promo.
            multiplier = Math.Round(multiplier, 0);
            if (multiplier > 1)
            {
                _multiplierTxt.TextLineRenderer.Text = multiplier.ToString(CultureInfo.InvariantCulture);
                PromoIndication_ShowPromo();
            }
            else
            {
                PromoIndication_HidePromo();
            }
        }

        /// <summary>
        /// Disables the wheel, clears the central area for the current mode, turns wedge wedgeId
        /// black with the new value, stops the wheel on that sector and plays the stripes, then
        /// waits for the adding-wedge animation before fixing the wedge's black state and setting
        /// the central button.
        /// </summary>
        public async Task AddNewBlackWedge(int wedgeId, double value)
        {
            _wheelBtn.Disabled = true;
            if (_megaBonusOptions.IsFinalValueInGoldenSpinEnabled)
            {
                CollectCentralBtnStates_CollectHide();
                _centralBtn.Hidden = false;
            }
            else
            {
                MegaBonus_Empty();
            }

            var wedgeCom = Wheel.Wedges[wedgeId];
            CentralBtn_SpinEmpty();
            wedgeCom.PlayToBlackWedgeAnimation();
            wedgeCom.SetValue(value);
            // Sends the same sector stop name as GetStopSectorState, but never the big-win
            // variant, and through SendEvent rather than PostStateMachineEvent.
            _wheelBtn.StateMachine.SendEvent(new ParamEvent<string>("wheel_stop_in_sector" + wedgeId));
            Wheel.PlayStripes();

            await _lucyView.PlayAddingWedge();

            // The final black state is set only after the animation completes, so the wedge keeps
            // its animated look until then.
            wedgeCom.SetCurrentState(new WedgeConfig("wedge_black", "wedge_black"));
            CentralBtn_SpinBlackWedge();
        }

        /// <summary>
        /// Re-enables only the wheel, share checkbox and collect button; more-coins and the central
        /// collect button keep their state.
        /// </summary>
        private void InitWheel()
        {
            _wheelBtn.Disabled = false;
            _shareChb.Disabled = false;
            _collectBtn.Disabled = false;
        }

        /// <summary>
        /// The TRS handler runs first and, when _trsEnabled is set, shows its own clarification and
        /// returns true, so the branches below run only without TRS.
        /// </summary>
        private async void OnFriendsBonusBtn_Clicked()
        {
            var someoneIntercepts = await HandleFriendsBonusButtonClickedForTrs();
            
            if (someoneIntercepts)
            {
                return;
            }

            // With LucyBonusEnabled the plain friends clarifications are shown; otherwise
            // OnClarificationButtonClicked shows the combined one, or the same SA pair when social
            // indication is off.
            if (_megaBonusOptions.LucyBonusEnabled)
            {
                if (_megaBonusOptions.SocialIndicationEnabled)
                {
                    await WithTouchHook(ClarificationPanel_ShowFriendsBonusFb, ClarificationPanel_ShowFriendsBonusFbFadeOut);
                }
                else
                {
                    await WithTouchHook(ClarificationPanel_ShowFriendsBonusSa, ClarificationPanel_ShowFriendsBonusSaFadeOut);
                }
            }
            else
            {
                OnClarificationButtonClicked();
            }
        }

        private async void OnLikeBonusBtnClicked()
        {
            if (_megaBonusOptions.LucyBonusEnabled)
            {
                // Writes the percent in the current culture's format before showing the panel.
                _clarificationLucyBonusText.TextLineRenderer.Text = _megaBonusOptions.LucyBonusPercent.ToString();
                await WithTouchHook(ClarificationPanel_ShowLucyBonus, ClarificationPanel_ShowLucyBonusFadeOut);
            }
            else
            {
                OnClarificationButtonClicked();
            }
        }

        protected async void OnClarificationButtonClicked()
        {
            if (_megaBonusOptions.SocialIndicationEnabled)
            {
                await WithTouchHook(ClarificationPanel_ShowFriendsBonusFbLucy, ClarificationPanel_ShowFriendsBonusFbLucyFadeOut);
            }
            else
            {
                await WithTouchHook(ClarificationPanel_ShowFriendsBonusSa, ClarificationPanel_ShowFriendsBonusSaFadeOut);
            }
        }

        /// <summary>
        /// Shows the panel, waits for the task from TouchHook.Apply in exclusive state, then posts
        /// the fade-out; if that task never completes the panel stays shown.
        /// </summary>
        protected async Task WithTouchHook(Action show, Action hide)
        {
            show();
            await TouchHook.Apply("MegaBonusScreen", _touchHookFactory, ExclusivityState.Exclusive);
            hide();
        }

        private Task HidePanelsAsync()
        {
            if(_trsEnabled)
            {
                TrsPanel_TrsDisappearance();
            }
            // Casts the scene root through object, so a root that is not a ControlNode throws
            // InvalidCastException here.
            var panelHideAction = ((ControlNode)(object)_sceneObject).StateMachine.FindStateById("panel_hide").EnterAction;

            MegaBonus_Empty();

            // The returned task completes when the panel_hide enter action raises Done; this
            // method does not post panel_hide itself.
            var hidePanel = TaskUtils.FromEvent(a => panelHideAction.Done += a, a => panelHideAction.Done -= a);

            return hidePanel;
        }

        private void ShowPanelFast()
        {
            // Golden spin shows the right-side panel and hides the arrow; every other mode uses
            // the fast show.
            if (ViewBonusType == BonusTypeId.GoldenSpin)
            {
                MegaBonus_PanelRightBW();
                WheelBtn_ArrowHide();
            }
            else
            {
                MegaBonus_PanelFastShow();
            }
        }

        public void SetBannerContent(Stream stream)
        {
            // A null stream is ignored; every non-null stream adds another image, and earlier
            // images stay.
            if (stream == null)
            {
                return;
            }

            var image = new ImageStreamNode(Game);

            image.SetStream(stream);

            _placeForPictures.AddChild(image);
        }

        public void SetGoldenBonusBgUrl(string goldenBonusBgUrl)
        {
            // OnGoldenBgLoaded reacts when this node reports Loaded for the new address.
            _goldenBgNode.Url = goldenBonusBgUrl;
        }

        private void ShowMegaBonusArrow()
        {
            if (ViewBonusType == BonusTypeId.MegaBonus)
            {
                WheelBtn_ArrowAppearance();
            }
            else
            {
                WheelBtn_ArrowHide();
            }
        }

        /// <summary>
        /// Turns on TRS mode and fills the rewards panel; statusToBonusPercent must hold all seven
        /// statuses, because InitializeRewardsText reads every one and a missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public void ApplyTotalRewardsSocialView(LoyaltyStatus status, Dictionary<LoyaltyStatus, double> statusToBonusPercent,
            bool isMaintenance, GameSession gameSession, Segmentation.API.IFeatureProvider featureProvider)
        {
            _trsEnabled = true;
            Panel_ResultPanel();
            MegaBonus_PanelShow();
            TrsPanel_TrsAppearance();
            _rewardsCustomizer.Customize(_statusText, status);
            // Removing before adding keeps a single handler however many times this runs.
            _socialBonusBtn.Clicked -= OnSocialBonusBtnClicked;
            _socialBonusBtn.Clicked += OnSocialBonusBtnClicked;
            _rewardsCustomizer.Customize(_trsContainer, status);
            _titleTxt.TextLineRenderer.Text = _tierNames[status];

            // Uses the node's current text as the format string, with {0} the fraction times 100
            // and {1} the tier name; 0.25 becomes 25.
            _percentsTxt.TextLineRenderer.Text = string.Format(_percentsTxt.TextLineRenderer.Text, 100 * statusToBonusPercent[status],
                _tierNames[status]);

            InitializeRewardsText(statusToBonusPercent, "Old");
            InitializeRewardsText(statusToBonusPercent, "");
            InitializeRewardsText(statusToBonusPercent, "Gradient");

            // Badge choice is ordered: the status boost promotion wins, then the bigger-badge
            // segment, then no boost.
            if (featureProvider.IsSegmentIdEnabled(Segmentation.API.GameFeature.SegmentGranuarityPerfomanceTest))
            {
                BlackDiamondPanel_ShowBlackDiamond();
            }

            if (gameSession.Promotions.IsEnabled(GamePromotion.StatusBoost, false))
            {
                StatusBadge_StatusBoost();
            }
            else if (featureProvider.IsSegmentIdEnabled(Segmentation.API.GameFeature.TrsBadgeBiggerTest))
            {
                StatusBadge_StatusBigger();
            }
            else
            {
                StatusBadge_NoStatusBoost();
            }

            _rewardsCustomizer.Customize(_statusBadge, status);

            _fbTxt.TextBlockRenderer.Text = FbTxtFriendsBonusText;
        }

        /// <summary>
        /// Fills every node whose id is the tier's base id plus suffix; it is called with "Old", ""
        /// and "Gradient" so each variant shows the same percent, so 0.25 gives "+25%". The number
        /// uses the current culture, so 0.125 gives "+12.5%" or "+12,5%" by locale.
        /// </summary>
        private void InitializeRewardsText(Dictionary<LoyaltyStatus, double> statusToBonusPercent, string suffix)
        {
            var blackDiamond = _trsPanel.FindAllById<BitmapTextNode>($"{"PercentsBlackDiamondTxt"}{suffix}");
            var royalDiamond = _trsPanel.FindAllById<BitmapTextNode>($"{"PercentsRoyalDiamondTxt"}{suffix}");
            var diamond = _trsPanel.FindAllById<BitmapTextNode>($"{"PercentsDiamondTxt"}{suffix}");
            var platinum = _trsPanel.FindAllById<BitmapTextNode>($"{"PercentsPlatinumTxt"}{suffix}");
            var gold = _trsPanel.FindAllById<BitmapTextNode>($"{"PercentsGoldTxt"}{suffix}");
            var silver = _trsPanel.FindAllById<BitmapTextNode>($"{"PercentsSilverTxt"}{suffix}");
            var bronze = _trsPanel.FindAllById<BitmapTextNode>($"{"PercentsBronzeTxt"}{suffix}");

            foreach (var txtNode in blackDiamond)
            {
                txtNode.TextLineRenderer.Text = string.Format("+{0}%", 100 * statusToBonusPercent[LoyaltyStatus.BlackDiamond]);
            }

            foreach (var txtNode in royalDiamond)
            {
                txtNode.TextLineRenderer.Text = string.Format("+{0}%", 100 * statusToBonusPercent[LoyaltyStatus.RoyalDiamond]);
            }

            foreach (var txtNode in diamond)
            {
                txtNode.TextLineRenderer.Text = string.Format("+{0}%", 100 * statusToBonusPercent[LoyaltyStatus.Diamond]);
            }

            foreach (var txtNode in platinum)
            {
                txtNode.TextLineRenderer.Text = string.Format("+{0}%", 100 * statusToBonusPercent[LoyaltyStatus.Platinum]);
            }

            foreach (var txtNode in gold)
            {
                txtNode.TextLineRenderer.Text = string.Format("+{0}%", 100 * statusToBonusPercent[LoyaltyStatus.Gold]);
            }

            foreach (var txtNode in silver)
            {
                txtNode.TextLineRenderer.Text = string.Format("+{0}%", 100 * statusToBonusPercent[LoyaltyStatus.Silver]);
            }

            foreach (var txtNode in bronze)
            {
                txtNode.TextLineRenderer.Text = string.Format("+{0}%", 100 * statusToBonusPercent[LoyaltyStatus.Bronze]);
            }
        }

        private async void OnSocialBonusBtnClicked()
        {
            await WithTouchHook(ClarificationPanel_ShowTrs, ClarificationPanel_ShowTrsFadeOut);
        }

        /// <summary>
        /// When _trsEnabled is set, returns true after the clarification hides, which tells
        /// OnFriendsBonusBtn_Clicked to stop; otherwise returns false at once.
        /// </summary>
        public async Task<bool> HandleFriendsBonusButtonClickedForTrs()
        {
            if (_trsEnabled)
            {
                if (_megaBonusOptions.SocialIndicationEnabled)
                {
                    await WithTouchHook(ClarificationPanel_ShowFriendsBonusFb, ClarificationPanel_ShowFriendsBonusFbFadeOut);
                }
                else
                {
                    await WithTouchHook(ClarificationPanel_ShowFriendsBonusSa, ClarificationPanel_ShowFriendsBonusSaFadeOut);
                }

                return true;
            }

            return false;
        }
    }
}
