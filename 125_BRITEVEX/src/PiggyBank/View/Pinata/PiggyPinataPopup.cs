/*
 * Builds the piggy bank and pinata popup from its scene file and drives it by posting named events
 * to the state machines of its scene nodes. InitializeComponents looks up every node by id,
 * starting from PiggyRoot and then searching inside nodes it has already found, and stores each
 * one in a public field. Scene animations report back through event filters that raise the C#
 * events of this class. PigBreak1 to PigBreak5 and PinataBreak1 to PinataBreak2 each post a fixed
 * set of state changes, but nothing here tracks which step has run or enforces their order. The
 * two Animators tick on the popup's FramePulse and animate the piggy and pinata coin counters side
 * by side.
 */
namespace BRITEVEX.PiggyBank.View.Pinata
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Utils;
    using SF.Common;
    using SF.Common.UI;
    using BRITEVEX.Presenters.Presenter;

    /// <summary>
    /// Binds this class to its scene resource, which is built as a popup in the V3 scene format.
    /// </summary>
    [SceneResource("PiggyPinata/scenePiggyPinata@.object", ScreenConstructor.Popup, SceneVersion.V3)]
    public class PiggyPinataPopup : PopupV3<Unit>, IPiggyPinataPopup, IPresenterView,
        IPiggyPinataBreakAnimation
    {
        /// <summary>
        /// These event names must match exactly the events the scene animations emit, or the
        /// matching filters never fire.
        /// </summary>
        private const string RewardJumpStartedEventName = "RewardJumpStart";
        private const string RewardJumpEndedEventName = "RewardJumpEnd";
        private const string HandAnimationLoopEventName = "HandAnimationLoop";
        private const string FadeFinishedEventName = "FadeFinished";
        /// <summary>
        /// The filter registered in SetSlotoClubBonus listens for the scene event "UpdateReward",
        /// whatever the constant is called.
        /// </summary>
        private const string SlotoClubAnimationFinishedEventName = "UpdateReward";
        /// <summary>
        /// Passed as the duration of both coin counter interpolations in
        /// OnSlotoClubAnimationFinished, so the two counters finish together.
        /// </summary>
        private const int CoinsIncreaseAnimationDuration = 1000;

        /// <summary>
        /// Each counter has its own Animator so the piggy and pinata interpolations can run at the
        /// same time without one replacing the other.
        /// </summary>
        private readonly Animator _coinsAnimator;
        private readonly Animator _pinataCoinsAnimator;

        // ReSharper disable once InconsistentNaming
        public ControlNode _piggyRoot;

        // ReSharper disable once InconsistentNaming
        public ControlNode _background;

        // ReSharper disable once InconsistentNaming
        public ControlNode _roundLight;

        // ReSharper disable once InconsistentNaming
        public ControlNode _piggy;

        // ReSharper disable once InconsistentNaming
        public ButtonNode _btnPiggy;

        // ReSharper disable once InconsistentNaming
        public ButtonNode _btnBreak;

        // ReSharper disable once InconsistentNaming
        public ButtonNode _btnBreakSb;

        // ReSharper disable once InconsistentNaming
        public ControlNode _txtOnPiggy;

        // ReSharper disable once InconsistentNaming
        public ControlNode _pinata;

        // ReSharper disable once InconsistentNaming
        public ButtonNode _btnPinata;

        // ReSharper disable once InconsistentNaming
        public ControlNode _hands;

        // ReSharper disable once InconsistentNaming
        public ButtonNode _btnClose;

        // ReSharper disable once InconsistentNaming
        public ButtonNode _btnInfo;

        // ReSharper disable once InconsistentNaming
        public ControlNode _blinkingStars;

        // ReSharper disable once InconsistentNaming
        public ControlNode _bgMusic;

        // ReSharper disable once InconsistentNaming
        public ControlNode _cYPpromotionIndication;

        // ReSharper disable once InconsistentNaming
        public ControlNode _badgeContainer;

        // ReSharper disable once InconsistentNaming
        public ControlNode _slotoClubOnPiggy;

        // ReSharper disable once InconsistentNaming
        public ControlNode _extraBenefitsBoxContainer;

        // ReSharper disable once InconsistentNaming
        public ControlNode _shimmer_sound;

        // ReSharper disable once InconsistentNaming
        public ControlNode _bg;

        // ReSharper disable once InconsistentNaming
        public ControlNode _bigPiggyCoin;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtNewPiggyWaiting;

        // ReSharper disable once InconsistentNaming
        public SpriteNode _movieClip258;

        // ReSharper disable once InconsistentNaming
        public ControlNode _coinsReward;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtYouJustGot;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _piggyCoinsOverlay;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _piggyCoins;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _pinataCoinsOverlay;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _pinataCoins;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtPinata;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtPiggyBreaks;

        // ReSharper disable once InconsistentNaming
        public ControlNode _txtOnCoins;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtKeep;

        // ReSharper disable once InconsistentNaming
        public ContainerNode _pinataAnimation;

        // ReSharper disable once InconsistentNaming
        public ControlNode _soundClick;

        // ReSharper disable once InconsistentNaming
        public ButtonNode _promotionIndicationBtn;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _percentageTxtBack;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _percentageTxt;

        // ReSharper disable once InconsistentNaming
        public ContainerNode _couponApplited;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtPercent;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtClubMember;

        // ReSharper disable once InconsistentNaming
        public ContainerNode _extraBenefitsBox;

        // ReSharper disable once InconsistentNaming
        public ContainerNode _btnBreakPriceBreak;

        // ReSharper disable once InconsistentNaming
        public ContainerNode _btnBreakSbPriceBreak;

        // ReSharper disable once InconsistentNaming
        public ContainerNode _placeForBg;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtCoinsRewardAnimation;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtBreakPiggy;

        // ReSharper disable once InconsistentNaming
        public LinearLayoutGroupNode _txtLayoutContainer;

        // ReSharper disable once InconsistentNaming
        public ControlNode _boardOnPinata;

        // ReSharper disable once InconsistentNaming
        public ContainerNode _couponApplitedTxtPercent;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _btnBreakPriceBreaktxtPriceBreak;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _btnBreakSbPriceBreaktxtPriceBreak;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _txtWasCoins;

        // ReSharper disable once InconsistentNaming
        public MultilineBitmapTextNode _txtWas;

        // ReSharper disable once InconsistentNaming
        public SpriteNode _txtOnPinataBoard;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _persentTxtOverlay;

        // ReSharper disable once InconsistentNaming
        public BitmapTextNode _persentTxt;

        /// <summary>
        /// Each event starts with an empty handler, so the class raises them directly without a
        /// null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action RewardTextJumpStarted = () => { };
        public event Action RewardTextJumpEnded = () => { };
        public event Action Shown = () => { };
        public event Action BackPressed = () => { };
        public event Action HandAnimationLoopFinished = () => { };
        public event Action FadeFinished = () => { };

        /// <summary>
        /// The body dereferences _coinsReward and _hands, so both must already be assigned when it
        /// runs; the only assignments shown are in InitializeComponents.
        /// </summary>
        public PiggyPinataPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The lambdas read the event when the scene event fires, so handlers subscribed after
            // construction are still invoked.
            _coinsReward.EventFilters.Add(new EventFilterByEventName(RewardJumpStartedEventName, () => RewardTextJumpStarted()));
            _coinsReward.EventFilters.Add(new EventFilterByEventName(RewardJumpEndedEventName, () => RewardTextJumpEnded()));
            _hands.EventFilters.Add(new EventFilterByEventName(HandAnimationLoopEventName, () => HandAnimationLoopFinished()));
            // Both animators advance on the popup's FramePulse, so they only move while that pulse
            // is running.
            _coinsAnimator = new Animator(FramePulse);
            _pinataCoinsAnimator = new Animator(FramePulse);
        }

        /// <summary>
        /// Disposing is raised only on the managed path and before base disposal, so subscribers
        /// can still reach the nodes while they unhook.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Disposing();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Exposes the regular break button so a presenter can subscribe to it; BuySbButton below
        /// exposes the alternative one.
        /// </summary>
        public ButtonNode BuyButton
        {
            get { return _btnBreak; }
        }

        public ButtonNode BuySbButton
        {
            get { return _btnBreakSb; }
        }

        public ButtonNode CloseButton
        {
            get { return _btnClose; }
        }

        public ButtonNode InfoButton
        {
            get { return _btnInfo; }
        }

        public ButtonNode PromotionIndicationBtn
        {
            get { return _promotionIndicationBtn; }
        }

        /// <summary>
        /// Returns this popup itself, so interface consumers can reach the PopupV3 members.
        /// </summary>
        public PopupV3< Unit> Popup
        {
            get { return this; }
        }

        /// <summary>
        /// Returns the ExtraBenefitsBox child container, not the ExtraBenefitsBoxContainer node
        /// that receives the show and hide state events.
        /// </summary>
        public ContainerNode ExtraBenefitsBoxContainer
        {
            get { return _extraBenefitsBox; }
        }

        /// <summary>
        /// Returns placeForBg, found inside the Bg node, so content added here moves with the Bg
        /// state machine.
        /// </summary>
        public ContainerNode BgContainer
        {
            get { return _placeForBg; }
        }

        /// <summary>
        /// Reads only the regular break button's price; after SetCostText both price texts hold the
        /// same value anyway.
        /// </summary>
        public string TxtPriceBreak
        {
            get { return _btnBreakPriceBreaktxtPriceBreak.TextRenderer.Text; }
        }

        /// <summary>
        /// Writes the same cost to both break buttons, so the price is right whichever button
        /// SetButtonBreak leaves visible.
        /// </summary>
        public void SetCostText(string cost)
        {
            _btnBreakPriceBreaktxtPriceBreak.TextRenderer.Text = cost;
            _btnBreakSbPriceBreaktxtPriceBreak.TextRenderer.Text = cost;
        }

        /// <summary>
        /// The overlay text is kept equal to the main text so the two layers stay aligned when
        /// drawn on top of each other.
        /// </summary>
        public void SetPiggyCoinsAmount(string amount)
        {
            _piggyCoins.TextRenderer.Text = amount;
            _piggyCoinsOverlay.TextRenderer.Text = amount;
        }

        public void SetPinataCoinsAmount(string amount)
        {
            _pinataCoins.TextRenderer.Text = amount;
            _pinataCoinsOverlay.TextRenderer.Text = amount;
        }

        /// <summary>
        /// Each call adds another filter, so after two calls the next UpdateReward event starts the
        /// counter interpolation twice.
        /// </summary>
        public void SetSlotoClubBonus(double clubPercentage, string label, double piggyBalance, double piggyPromotionalBalance, double pinataBalance, double pinataPromotionalBalance)
        {
            // The four balances are captured here and used only when _slotoClubOnPiggy emits
            // UpdateReward, so the counters do not move before that scene event.
            _slotoClubOnPiggy.EventFilters.Add(new EventFilterByEventName(SlotoClubAnimationFinishedEventName, () => OnSlotoClubAnimationFinished(piggyBalance, piggyPromotionalBalance, pinataBalance, pinataPromotionalBalance)));

            // For clubPercentage 25 the text is "+", then 25 formatted by ToCommaSeparatedString,
            // then "%".
            _txtPercent.TextLineRenderer.Text = "+" + clubPercentage.ToCommaSeparatedString() + "%";
            _txtClubMember.TextLineRenderer.Text = label;

            // Switches both the club stamp and the piggy text to their bonus stamp states.
            SlotoClubOnPiggy_BonusStamp();
            TxtOnPiggy_TxtBonusStamp();
        }

        public void SetWasValue(string amount)
        {
            _txtWasCoins.TextRenderer.Text = amount;
        }

        public void SetPromoPercentText(string text)
        {
            _percentageTxt.TextRenderer.Text = text;
            _percentageTxtBack.TextRenderer.Text = text;
        }

        public void SetPromocodePercentText(string text)
        {
            _persentTxt.TextRenderer.Text = text;
            _persentTxtOverlay.TextRenderer.Text = text;
        }

        public void ShowPerksPlus()
        {
            CYPpromotionIndication_ShowCYPpromotionIndication();
        }

        public void HidePerksPlus()
        {
            CYPpromotionIndication_HideCYPpromotionIndication();
        }

        public void StartPinataAnimation()
        {
            Pinata_Static();
        }

        /// <summary>
        /// Both promo variants also switch the coins text to the wasCoins state, where
        /// SetWasValue's text appears.
        /// </summary>
        public void ShowPromoIndication()
        {
            BadgeContainer_SaleBadgeShow();
            TxtOnCoins_WasCoins();
        }

        public void ShowPromocodeIndication()
        {
            BadgeContainer_CouponApplitedStaticShow();
            TxtOnCoins_WasCoins();
        }

        /// <summary>
        /// Unlike ShowPromocodeIndication, which posts the static badge state, this posts the
        /// animated CouponApplitedShow event. The returned task comes from the badge state machine
        /// and takes the caller's cancellation token.
        /// </summary>
        public Task ShowPromocodeAnimation(CancellationToken cancellationToken)
        {
            TxtOnCoins_WasCoins();
            return _badgeContainer.PostStateMachineEventAsync("CouponApplitedShow", cancellationToken);
        }

        public void ShowFullPinata()
        {
            BoardOnPinata_MaxedOut();
        }

        /// <summary>
        /// Sets the Bg node to the dynamic background state.
        /// </summary>
        public void SetDynamicBgState()
        {
            Bg_DynamicBg();
        }

        /// <summary>
        /// Example: true posts hide to the regular button, then makes the alternative button
        /// visible and the regular one hidden; false does the reverse.
        /// </summary>
        public void SetButtonBreak(bool canBePurchaseWithSlotoBucks)
        {
            if (canBePurchaseWithSlotoBucks)
                BtnBreak_Hide();
            else
                BtnBreakSb_Hide();

            // Visible and Hidden are always set as opposites, for both buttons, so the two flags
            // never disagree.
            _btnBreakSb.Visible = canBePurchaseWithSlotoBucks;
            _btnBreakSb.Hidden = !canBePurchaseWithSlotoBucks;

            _btnBreak.Visible = !canBePurchaseWithSlotoBucks;
            _btnBreak.Hidden = canBePurchaseWithSlotoBucks;
        }

        public ButtonNode PiggyButton
        {
            get { return _btnPiggy; }
        }

        public ButtonNode PinataButton
        {
            get { return _btnPinata; }
        }

        /// <summary>
        /// The text inside CoinsReward, whose jump animation emits RewardJumpStart and
        /// RewardJumpEnd.
        /// </summary>
        public AbstractTextRendererNode RewardText
        {
            get { return _txtCoinsRewardAnimation; }
        }

        /// <summary>
        /// First break step: hides the close button, extra benefits box, badge and both break
        /// buttons, dims the background and pinata, and points the hand at the piggy with the keep
        /// clicking text.
        /// </summary>
        public void PigBreak1()
        {
            BtnClose_Hide();
            ExtraBenefitsBoxContainer_HideExtraBenefitsBox();
            BlinkingStars_Delay();
            RoundLight_Delay();
            BigPiggyCoin_StartAnimation();
            BtnBreak_Hide();
            BtnBreakSb_Hide();
            Background_DimmBg();
            Pinata_Dimm();
            TxtOnPiggy_KeepClicking();
            Hands_PiggyHand();
            BadgeContainer_Hide();
        }

        /// <summary>
        /// Clears the piggy text, hides stars and round light, and moves the piggy to its first
        /// click state while the pinata shakes.
        /// </summary>
        public void PigBreak2()
        {
            TxtOnPiggy_Empty();
            BlinkingStars_Hide();
            RoundLight_Hide();
            Piggy_FirstClick();
            Pinata_Shaking();
        }

        /// <summary>
        /// PigBreak3 and PigBreak4 each post hide and then shaking to the pinata, while the piggy
        /// advances to its second and then third click state.
        /// </summary>
        public void PigBreak3()
        {
            Piggy_SecondClick();
            Pinata_Hide();
            Pinata_Shaking();
        }

        public void PigBreak4()
        {
            Piggy_ThirdClick();
            Pinata_Hide();
            Pinata_Shaking();
        }

        /// <summary>
        /// Leaves the piggy broken, undims the pinata and moves the hand from the piggy to the
        /// pinata.
        /// </summary>
        public void PigBreak5()
        {
            Piggy_Broken();
            Pinata_Undimm();
            Hands_PinataHand();
        }

        public void PinataBreak1()
        {
            Pinata_FirstPinataClick();
        }

        /// <summary>
        /// The CoinsReward jump makes the scene emit RewardJumpStart and RewardJumpEnd, which raise
        /// RewardTextJumpStarted and RewardTextJumpEnded.
        /// </summary>
        public void PinataBreak2()
        {
            Pinata_SecondPinataClick();
            CoinsReward_Jump();
        }

        public void ShowCloseButton()
        {
            BtnClose_Up();
        }

        /// <summary>
        /// Posts empty to the hands node.
        /// </summary>
        public void StopHandAnimation()
        {
            Hands_Empty();
        }

        /// <summary>
        /// Posts empty and then MaxedOut, so the board's MaxedOut event always follows an empty
        /// event rather than being posted alone.
        /// </summary>
        public void ResetPinataFullIndication()
        {
            BoardOnPinata_Empty();
            BoardOnPinata_MaxedOut();
        }

        /// <summary>
        /// The fade is posted before the filter is added, and each call adds another filter on
        /// _piggyRoot.
        /// </summary>
        public void FadeToBlack()
        {
            PiggyRoot_FadePiggyPinata();

            // The event's handlers as they are at this moment are passed, so handlers added to
            // FadeFinished after this call are not run by this filter.
            _piggyRoot.EventFilters.Add(new EventFilterByEventName(FadeFinishedEventName, FadeFinished));
        }

        /// <summary>
        /// Shown is raised after base.OnShow has run.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            Shown();
        }

        /// <summary>
        /// Animates each counter linearly from its plain balance to its promotional balance over
        /// CoinsIncreaseAnimationDuration. Example: piggy 1000 to 1200 shows 1100 halfway, and each
        /// step is formatted with ToCommaSeparatedString and written to both piggy texts.
        /// </summary>
        private void OnSlotoClubAnimationFinished(double piggyBalance, double piggyPromotionBalance, double pinataBalance, double pinataPromotionalBalance)
        {
            _coinsAnimator.Interpolation(CoinsIncreaseAnimationDuration,
                piggyBalance, piggyPromotionBalance,
                balance => SetPiggyCoinsAmount(balance.ToCommaSeparatedString()),
                MathHelper.LinearInterpolation);

            _pinataCoinsAnimator.Interpolation(CoinsIncreaseAnimationDuration,
                pinataBalance, pinataPromotionalBalance,
                balance => SetPinataCoinsAmount(balance.ToCommaSeparatedString()),
                MathHelper.LinearInterpolation);
        }

        /// <summary>
        /// Does not call the base handler; what the back button does is left to BackPressed
        /// subscribers.
        /// </summary>
        protected override void OnBackButton()
        {
            BackPressed();
        }

        #region Generated Methods

        /// <summary>
        /// Each method below posts one fixed event name to one node's state machine. The strings
        /// must match the scene's event names exactly, including case and spelling.
        /// </summary>
        public void PiggyRoot_ShowPiggyPinata()
        {
            _piggyRoot.PostStateMachineEvent("showPiggyPinata");
        }

        /// <summary>
        /// FadeToBlack uses this event; the scene reports its end through the FadeFinished event
        /// name.
        /// </summary>
        public void PiggyRoot_FadePiggyPinata()
        {
            _piggyRoot.PostStateMachineEvent("fadePiggyPinata");
        }

        public void Background_StaticBg()
        {
            _background.PostStateMachineEvent("staticBg");
        }

        public void Background_DimmBg()
        {
            _background.PostStateMachineEvent("dimmBg");
        }

        public void Bg_Default()
        {
            _bg.PostStateMachineEvent("default");
        }

        public void Bg_DynamicBg()
        {
            _bg.PostStateMachineEvent("dynamicBg");
        }

        public void RoundLight_Show()
        {
            _roundLight.PostStateMachineEvent("show");
        }

        public void RoundLight_Hide()
        {
            _roundLight.PostStateMachineEvent("hide");
        }

        public void RoundLight_Delay()
        {
            _roundLight.PostStateMachineEvent("delay");
        }

        /// <summary>
        /// The piggy goes through firstClick, secondClick, thirdClick and broken in PigBreak2 to
        /// PigBreak5.
        /// </summary>
        public void Piggy_Default()
        {
            _piggy.PostStateMachineEvent("default");
        }

        public void Piggy_FirstClick()
        {
            _piggy.PostStateMachineEvent("firstClick");
        }

        public void Piggy_SecondClick()
        {
            _piggy.PostStateMachineEvent("secondClick");
        }

        public void Piggy_ThirdClick()
        {
            _piggy.PostStateMachineEvent("thirdClick");
        }

        public void Piggy_Broken()
        {
            _piggy.PostStateMachineEvent("broken");
        }

        public void BigPiggyCoin_Static()
        {
            _bigPiggyCoin.PostStateMachineEvent("static");
        }

        public void BigPiggyCoin_StartAnimation()
        {
            _bigPiggyCoin.PostStateMachineEvent("startAnimation");
        }

        public void CoinsReward_Show()
        {
            _coinsReward.PostStateMachineEvent("show");
        }

        /// <summary>
        /// The jump on CoinsReward is what produces the reward jump events wired in the
        /// constructor.
        /// </summary>
        public void CoinsReward_Jump()
        {
            _coinsReward.PostStateMachineEvent("jump");
        }

        public void BtnPiggy_Up()
        {
            _btnPiggy.PostStateMachineEvent("up");
        }

        public void BtnBreak_NoSoundHover()
        {
            _btnBreak.PostStateMachineEvent("noSoundHover");
        }

        public void BtnBreak_YesSoundHover()
        {
            _btnBreak.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnBreak_Up()
        {
            _btnBreak.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The state machine hide for the break buttons; SetButtonBreak also sets Visible and
        /// Hidden directly.
        /// </summary>
        public void BtnBreak_Hide()
        {
            _btnBreak.PostStateMachineEvent("hide");
        }

        public void BtnBreakSb_NoSoundHover()
        {
            _btnBreakSb.PostStateMachineEvent("noSoundHover");
        }

        public void BtnBreakSb_YesSoundHover()
        {
            _btnBreakSb.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnBreakSb_Up()
        {
            _btnBreakSb.PostStateMachineEvent("up");
        }

        public void BtnBreakSb_Hide()
        {
            _btnBreakSb.PostStateMachineEvent("hide");
        }

        public void TxtOnPiggy_CoinsContent()
        {
            _txtOnPiggy.PostStateMachineEvent("CoinsContent");
        }

        public void TxtOnPiggy_KeepClicking()
        {
            _txtOnPiggy.PostStateMachineEvent("KeepClicking");
        }

        public void TxtOnPiggy_TxtBonusStamp()
        {
            _txtOnPiggy.PostStateMachineEvent("txtBonusStamp");
        }

        public void TxtOnPiggy_Empty()
        {
            _txtOnPiggy.PostStateMachineEvent("empty");
        }

        public void TxtOnCoins_BreakPiggy()
        {
            _txtOnCoins.PostStateMachineEvent("breakPiggy");
        }

        public void TxtOnCoins_WasCoins()
        {
            _txtOnCoins.PostStateMachineEvent("wasCoins");
        }

        public void Pinata_Hide()
        {
            _pinata.PostStateMachineEvent("hide");
        }

        public void Pinata_Static()
        {
            _pinata.PostStateMachineEvent("static");
        }

        public void Pinata_Dimm()
        {
            _pinata.PostStateMachineEvent("dimm");
        }

        public void Pinata_Shaking()
        {
            _pinata.PostStateMachineEvent("shaking");
        }

        public void Pinata_Undimm()
        {
            _pinata.PostStateMachineEvent("undimm");
        }

        public void Pinata_FirstPinataClick()
        {
            _pinata.PostStateMachineEvent("firstPinataClick");
        }

        public void Pinata_SecondPinataClick()
        {
            _pinata.PostStateMachineEvent("secondPinataClick");
        }

        public void BoardOnPinata_Empty()
        {
            _boardOnPinata.PostStateMachineEvent("empty");
        }

        /// <summary>
        /// Case matters: this node's events are "empty" and "MaxedOut".
        /// </summary>
        public void BoardOnPinata_MaxedOut()
        {
            _boardOnPinata.PostStateMachineEvent("MaxedOut");
        }

        public void BtnPinata_Up()
        {
            _btnPinata.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The hands node emits HandAnimationLoop, which raises HandAnimationLoopFinished.
        /// </summary>
        public void Hands_Empty()
        {
            _hands.PostStateMachineEvent("empty");
        }

        public void Hands_PiggyHand()
        {
            _hands.PostStateMachineEvent("piggyHand");
        }

        public void Hands_PinataHand()
        {
            _hands.PostStateMachineEvent("pinataHand");
        }

        public void SoundClick_HideMouseClick()
        {
            _soundClick.PostStateMachineEvent("hideMouseClick");
        }

        public void SoundClick_MouseClick()
        {
            _soundClick.PostStateMachineEvent("MouseClick");
        }

        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        public void BtnClose_Hide()
        {
            _btnClose.PostStateMachineEvent("hide");
        }

        public void BtnInfo_NoSoundHover()
        {
            _btnInfo.PostStateMachineEvent("noSoundHover");
        }

        public void BtnInfo_YesSoundHover()
        {
            _btnInfo.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnInfo_Up()
        {
            _btnInfo.PostStateMachineEvent("up");
        }

        public void BlinkingStars_Show()
        {
            _blinkingStars.PostStateMachineEvent("show");
        }

        public void BlinkingStars_Hide()
        {
            _blinkingStars.PostStateMachineEvent("hide");
        }

        public void BlinkingStars_Delay()
        {
            _blinkingStars.PostStateMachineEvent("delay");
        }

        public void BgMusic_PlayMusic()
        {
            _bgMusic.PostStateMachineEvent("playMusic");
        }

        public void BgMusic_EndingMusic()
        {
            _bgMusic.PostStateMachineEvent("endingMusic");
        }

        public void CYPpromotionIndication_HideCYPpromotionIndication()
        {
            _cYPpromotionIndication.PostStateMachineEvent("HideCYPpromotionIndication");
        }

        public void CYPpromotionIndication_ShowCYPpromotionIndication()
        {
            _cYPpromotionIndication.PostStateMachineEvent("ShowCYPpromotionIndication");
        }

        public void PromotionIndicationBtn_NoSoundHover()
        {
            _promotionIndicationBtn.PostStateMachineEvent("noSoundHover");
        }

        public void PromotionIndicationBtn_YesSoundHover()
        {
            _promotionIndicationBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void PromotionIndicationBtn_Up()
        {
            _promotionIndicationBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// This button's hide event is "hide_btn", not "hide".
        /// </summary>
        public void PromotionIndicationBtn_HideBtn()
        {
            _promotionIndicationBtn.PostStateMachineEvent("hide_btn");
        }

        public void BadgeContainer_Hide()
        {
            _badgeContainer.PostStateMachineEvent("hide");
        }

        public void BadgeContainer_SaleBadgeShow()
        {
            _badgeContainer.PostStateMachineEvent("SaleBadgeShow");
        }

        public void BadgeContainer_CouponApplitedShow()
        {
            _badgeContainer.PostStateMachineEvent("CouponApplitedShow");
        }

        /// <summary>
        /// The static coupon badge state, used by ShowPromocodeIndication; the animated
        /// CouponApplitedShow is posted asynchronously in ShowPromocodeAnimation.
        /// </summary>
        public void BadgeContainer_CouponApplitedStaticShow()
        {
            _badgeContainer.PostStateMachineEvent("CouponApplitedStaticShow");
        }

        public void SlotoClubOnPiggy_DefaultBonusStamp()
        {
            _slotoClubOnPiggy.PostStateMachineEvent("defaultBonusStamp");
        }

        /// <summary>
        /// Posted by SetSlotoClubBonus; the UpdateReward filter is added on this same node.
        /// </summary>
        public void SlotoClubOnPiggy_BonusStamp()
        {
            _slotoClubOnPiggy.PostStateMachineEvent("BonusStamp");
        }

        public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox()
        {
            _extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox");
        }

        public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox()
        {
            _extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox");
        }

        public void Shimmer_sound_Default()
        {
            _shimmer_sound.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The event name is "play_0".
        /// </summary>
        public void Shimmer_sound_Play0()
        {
            _shimmer_sound.PostStateMachineEvent("play_0");
        }

        #endregion

        /// <summary>
        /// Only PiggyRoot is looked up from the scene object; every other node is looked up inside
        /// a node assigned earlier in this method. So a parent's line must stay above its
        /// children's, or the child lookup runs on an unassigned field.
        /// </summary>
        protected override void InitializeComponents()
        {
            // ReSharper disable StringLiteralTypo
            _piggyRoot = _sceneObject.FindById<ControlNode>("PiggyRoot");
            // These nodes are direct lookups under PiggyRoot; the lines below search inside them.
            _background = _piggyRoot.FindById<ControlNode>("background");
            _roundLight = _piggyRoot.FindById<ControlNode>("roundLight");
            _piggy = _piggyRoot.FindById<ControlNode>("Piggy");
            _btnPiggy = _piggyRoot.FindById<ButtonNode>("btnPiggy");
            _btnBreak = _piggyRoot.FindById<ButtonNode>("btnBreak");
            _btnBreakSb = _piggyRoot.FindById<ButtonNode>("btnBreakSb");
            _txtOnPiggy = _piggyRoot.FindById<ControlNode>("txtOnPiggy");
            _pinata = _piggyRoot.FindById<ControlNode>("Pinata");
            _btnPinata = _piggyRoot.FindById<ButtonNode>("btnPinata");
            _hands = _piggyRoot.FindById<ControlNode>("hands");
            _btnClose = _piggyRoot.FindById<ButtonNode>("btnClose");
            _btnInfo = _piggyRoot.FindById<ButtonNode>("btnInfo");
            _blinkingStars = _piggyRoot.FindById<ControlNode>("blinkingStars");
            _bgMusic = _piggyRoot.FindById<ControlNode>("bgMusic");
            _cYPpromotionIndication = _piggyRoot.FindById<ControlNode>("CYPpromotionIndication");
            _badgeContainer = _piggyRoot.FindById<ControlNode>("BadgeContainer");
            _slotoClubOnPiggy = _piggyRoot.FindById<ControlNode>("SlotoClubOnPiggy");
            _extraBenefitsBoxContainer = _piggyRoot.FindById<ControlNode>("ExtraBenefitsBoxContainer");
            _shimmer_sound = _piggyRoot.FindById<ControlNode>("shimmer_sound");
            // Bg is searched inside background, and placeForBg further down inside Bg, so this
            // chain must keep its order.
            _bg = _background.FindById<ControlNode>("Bg");
            _bigPiggyCoin = _piggy.FindById<ControlNode>("bigPiggyCoin");
            _txtNewPiggyWaiting = _piggy.FindById<BitmapTextNode>("txtNewPiggyWaiting");
            _movieClip258 = _piggy.FindById<SpriteNode>("MovieClip258");
            _coinsReward = _piggy.FindById<ControlNode>("CoinsReward");
            _txtYouJustGot = _piggy.FindById<BitmapTextNode>("txtYouJustGot");
            _piggyCoinsOverlay = _txtOnPiggy.FindById<BitmapTextNode>("piggyCoinsOverlay");
            _piggyCoins = _txtOnPiggy.FindById<BitmapTextNode>("piggyCoins");
            _pinataCoinsOverlay = _txtOnPiggy.FindById<BitmapTextNode>("pinataCoinsOverlay");
            _pinataCoins = _txtOnPiggy.FindById<BitmapTextNode>("pinataCoins");
            _txtPinata = _txtOnPiggy.FindById<BitmapTextNode>("txtPinata");
            _txtPiggyBreaks = _txtOnPiggy.FindById<BitmapTextNode>("txtPiggyBreaks");
            _txtOnCoins = _txtOnPiggy.FindById<ControlNode>("txtOnCoins");
            _txtKeep = _txtOnPiggy.FindById<BitmapTextNode>("txtKeep");
            _pinataAnimation = _pinata.FindById<ContainerNode>("pinataAnimation");
            _soundClick = _hands.FindById<ControlNode>("soundClick");
            _promotionIndicationBtn = _cYPpromotionIndication.FindById<ButtonNode>("PromotionIndicationBtn");
            _percentageTxtBack = _badgeContainer.FindById<BitmapTextNode>("PercentageTxtBack");
            _percentageTxt = _badgeContainer.FindById<BitmapTextNode>("PercentageTxt");
            _couponApplited = _badgeContainer.FindById<ContainerNode>("CouponApplited");
            _txtPercent = _slotoClubOnPiggy.FindById<BitmapTextNode>("txtPercent");
            _txtClubMember = _slotoClubOnPiggy.FindById<BitmapTextNode>("txtClubMember");
            _extraBenefitsBox = _extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
            // Both break buttons contain a child with the id PriceBreak; searching inside each
            // button gives each field its own copy.
            _btnBreakPriceBreak = _btnBreak.FindById<ContainerNode>("PriceBreak");
            _btnBreakSbPriceBreak = _btnBreakSb.FindById<ContainerNode>("PriceBreak");
            _placeForBg = _bg.FindById<ContainerNode>("placeForBg");
            _txtCoinsRewardAnimation = _coinsReward.FindById<BitmapTextNode>("txtCoinsRewardAnimation");
            _txtBreakPiggy = _txtOnCoins.FindById<BitmapTextNode>("txtBreakPiggy");
            _txtLayoutContainer = _txtOnCoins.FindById<LinearLayoutGroupNode>("txtLayoutContainer");
            _boardOnPinata = _pinataAnimation.FindById<ControlNode>("boardOnPinata");
            _couponApplitedTxtPercent = _couponApplited.FindById<ContainerNode>("TxtPercent");
            // The id txtPriceBreak also appears in both price containers, so each text is found
            // through its own container.
            _btnBreakPriceBreaktxtPriceBreak = _btnBreakPriceBreak.FindById<BitmapTextNode>("txtPriceBreak");
            _btnBreakSbPriceBreaktxtPriceBreak = _btnBreakSbPriceBreak.FindById<BitmapTextNode>("txtPriceBreak");
            _txtWasCoins = _txtLayoutContainer.FindById<BitmapTextNode>("txtWasCoins");
            _txtWas = _txtLayoutContainer.FindById<MultilineBitmapTextNode>("txtWas");
            _txtOnPinataBoard = _boardOnPinata.FindById<SpriteNode>("txtOnPinataBoard");
            _persentTxtOverlay = _couponApplitedTxtPercent.FindById<BitmapTextNode>("PersentTxtOverlay");
            _persentTxt = _couponApplitedTxtPercent.FindById<BitmapTextNode>("PersentTxt");
            // The base initialization runs only after all fields are assigned.
            base.InitializeComponents();
            // ReSharper restore StringLiteralTypo
        }
    }
}
