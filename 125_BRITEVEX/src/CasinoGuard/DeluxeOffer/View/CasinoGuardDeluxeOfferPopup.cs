/*
 * Drives a deluxe-offer popup built from a scene file. A bear's speech bubble steps through dialog
 * lines on each tap. An offer screen then plays jar and coin counting animations and shows the
 * full offer with a price, and a confirmation panel may follow before purchase. Callers use the
 * public methods, which mostly post named events to the scene's state machines (some as awaitable
 * tasks), and user input goes back out only through the Action events. InitializeComponents binds
 * the fields to scene nodes, the constructor then reads the pot animation length and dialog texts
 * from them, tap and close handlers are attached only after the scene raises "StartTouch", and
 * Dispose detaches them all.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.DeluxeOffer.Presenter.Interface;
using BRITEVEX.CasinoGuard.Utils;

namespace BRITEVEX.CasinoGuard.DeluxeOffer.View
{
    /// <summary>
    /// The attribute ties this class to its scene object, whose node ids must match the lookups in
    /// InitializeComponents.
    /// </summary>
    [SceneResource("CasinoGuard/Popups/DeluxeOffer/sceneDeluxeOffer@.object", SF.Common.UI.ScreenConstructor.Constructor2, ContentSystem.Scenes.SceneVersion._1)]
    public class CasinoGuardDeluxeOfferPopup : PopupV3<Unit>, ICasinoGuardDeluxeOfferPopup,
        Utils.BubbleSpeechPresenter.ICasinoGuardBubbleSpeechView, Utils.CoinsRecountPresenter.ICasinoGuardCoinsRecountView
    {
        /// <summary>
        /// Length of the "collectPot" state's enter action in whole milliseconds, read once in the
        /// constructor; JarFly waits exactly this long instead of awaiting the animation.
        /// </summary>
        private readonly int _potAnimationDuration;
        /// <summary>
        /// Bubble texts captured from the scene's text nodes at construction, indexed by
        /// SetDialogText; here it always holds two entries.
        /// </summary>
        private readonly string[] _dialogLines;
        /// <summary>
        /// Public node fields are filled by InitializeComponents; until then they are null.
        /// </summary>
        public ControlNode _deluxeOffer;
        public ControlNode _containerAnimation;
        public WidgetNode _touchScreen;
        public BitmapTextNode _txtHoneyCellar;
        public ControlNode _bubbleSpeech;
        public ControlNode _bear;
        public ControlNode _offerScreen;
        public ControlNode _bearInMind;
        public ButtonNode _btnClose;
        public ContainerNode _texts;
        public MultilineBitmapTextNode _txtBubble;
        public ControlNode _amountAnim;
        public ControlNode _potAnim;
        public BitmapTextNode _txtMoreHoney;
        public BitmapTextNode _txtMoreCoins;
        public ControlNode _innerCircleBadge;
        public ControlNode _extraBenefitsBoxContainer;
        public ContainerNode _offerScreencontainerAnimation;
        public BitmapTextNode _txtBearInMind;
        public MultilineBitmapTextNode _txtThisOffer;
        public BitmapTextNode _txtNumberCoins;
        public ButtonNode _btnMindClose;
        public ButtonNode _offerScreenbtnAccept;
        public ButtonNode _bearInMindbtnAccept;
        public MultilineBitmapTextNode _txtThanks;
        public MultilineBitmapTextNode _txtEnjoy;
        public BitmapTextNode _txtCoinsAmount;
        public BitmapTextNode _txtPotsNumber;
        public BitmapTextNode _txtInnerPercentage;
        public ContainerNode _extraBenefitsBox;
        public BitmapTextNode _offerScreenbtnAccepttxtAccept;
        public BitmapTextNode _bearInMindbtnAccepttxtAccept;

        /// <summary>
        /// Every event starts with an empty handler, so raising one with no external subscribers
        /// does not throw NullReferenceException.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action StartBubbleSpeechEvent = () => { };
        public event Action DialogClickedEvent = () => { };
        public event Action ShowOfferEvent = () => { };
        public event Action StartRecount = () => { };
        public event Action BuyClicked = () => { };
        public event Action CloseClicked = () => { };
        public event Action SkipJarsClicked = () => { };


        /// <summary>
        /// The body reads nodes such as _deluxeOffer and _potAnim, so the InitializeComponents
        /// lookups must already have run when base(...) returns.
        /// </summary>
        public CasinoGuardDeluxeOfferPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The scene raises "StartTouch" on the root offer node; only then are the tap and
            // close handlers attached (see OnShowAnimationFinished), so earlier taps and close
            // clicks do nothing.
            _deluxeOffer.EventFilters.Add(new EventFilterByEventName("StartTouch", OnShowAnimationFinished));

            // The close button stays hidden and disabled until ShowFullOffer turns it on.
            _btnClose.Disabled = true;
            _btnClose.Visible = false;
            // A null EnterAction yields 0 through ?? 0; a fractional duration is truncated by the
            // int cast, for example 1250.7 ms becomes 1250.
            _potAnimationDuration = (int) (_potAnim.StateMachine.FindStateById("collectPot").EnterAction?.DurationInMilliseconds ?? 0);
            // This is a platform-wide touch event, not scoped to this popup, so any touch release
            // anywhere raises SkipJarsClicked; Dispose must remove it or the handler keeps firing
            // after the popup is gone.
            Game.Platform.TouchPanel.Up += TouchPanelOnUp;
            _dialogLines = new[]
            {
                TxtThanksText,
                TxtEnjoyText
            };
            // Shows the first line at once, so the bubble is never empty when it first appears.
            SetDialogText(0);
        }

        /// <summary>
        /// Lets a caller know when the last dialog line has been reached; SetDialogText ignores
        /// indexes at or past this value.
        /// </summary>
        public int DialogLinesLength => _dialogLines.Length;

        /// <summary>
        /// Returns the inner ExtraBenefitsBox node, not the _extraBenefitsBoxContainer node whose
        /// animations the ExtraBenefitsBoxContainer_* methods drive.
        /// </summary>
        public ContainerNode ExtraBenefitsBoxContainer => _extraBenefitsBox;
        /// <summary>
        /// This is the root-level "containerAnimation" node, not the one with the same id under the
        /// offer screen.
        /// </summary>
        public ContainerNode CoinsFlyContainer => _containerAnimation;

        private void TouchPanelOnUp(Touch touch1, Touch touch2)
        {
            SkipJarsClicked();
        }

        public int GetPotAnimationLength()
        {
            return _potAnimationDuration;
        }

        /// <summary>
        /// Detaches the dialog tap handler first, so taps during and after the offer no longer
        /// raise DialogClickedEvent. StartRecount is raised only after "showOffer" finishes and
        /// only if the token was not cancelled meanwhile.
        /// </summary>
        public async Task ShowOffer(CancellationToken token)
        {
            _touchScreen.TouchEvent -= OnTouchEvent;
            await _offerScreen.PostStateMachineEventAsync("showOffer", token);
            token.ThrowIfCancellationRequested();
            StartRecount();
        }

        public void SetAreYouSureCoins(double coins)
        {
            _txtNumberCoins.TextRenderer.Text = coins.GetCoinsText();
        }

        /// <summary>
        /// Resets the pot to its static state before posting "collectPot", so each call restarts
        /// the animation. The method then waits the measured duration on the game's frame pulse
        /// rather than awaiting the state machine.
        /// </summary>
        public Task JarFly(CancellationToken token)
        {
            PotAnim_StaticPot();
            PotAnim_CollectPot();

            return GameTimer.Wait(TimeSpan.FromMilliseconds(_potAnimationDuration), Game.FramePulse, token);
        }

        /// <summary>
        /// Unlike JarFly, this awaits the state machine's own "finalPot" transition, so its length
        /// comes from the animation itself.
        /// </summary>
        public Task LastJarFly(CancellationToken token)
        {
            PotAnim_StaticPot();
            return _potAnim.PostStateMachineEventAsync("finalPot", token);
        }

        /// <summary>
        /// Posts "staticAmount" before "collectPotsAmount" so repeated calls replay the animation
        /// from the start.
        /// </summary>
        public void AnimateCoinsOnce()
        {
            AmountAnim_StaticAmount();
            AmountAnim_CollectPotsAmount();
        }

        /// <summary>
        /// The close button is enabled before the cancellation check, so it stays usable even when
        /// the token fires during the await. The accept handler is attached only when the method
        /// reaches its end, and OnAcceptClicked removes it again after one click.
        /// </summary>
        public async Task ShowFullOffer(CancellationToken token)
        {
            await _offerScreen.PostStateMachineEventAsync("showFullOffer", token);
            _btnClose.Disabled = false;
            _btnClose.Visible = true;
            token.ThrowIfCancellationRequested();
            _offerScreenbtnAccept.Clicked += OnAcceptClicked;
            OfferScreenbtnAccept_Up();
        }

        public Task ShowBubbleSpeech(CancellationToken token)
        {
            return _bubbleSpeech.PostStateMachineEventAsync("showBubble", token);
        }

        public Task HideBubbleSpeech(CancellationToken token)
        {
            return _bubbleSpeech.PostStateMachineEventAsync("hideBubble", token);
        }

        /// <summary>
        /// Indexes at or past the number of lines leave the current text unchanged; for example,
        /// with two lines, index 2 does nothing.
        /// </summary>
        public void SetDialogText(int currentDialogLine)
        {
            if (currentDialogLine < _dialogLines.Length)
                _txtBubble.TextRenderer.Text = _dialogLines[currentDialogLine];
        }

        public void FinishBubbleSpeech()
        {
            ShowOfferEvent();
        }

        /// <summary>
        /// Uses ChangeText on the node, while the other setters assign TextRenderer.Text directly.
        /// </summary>
        public void SetCoinsAmount(double coins)
        {
            _txtCoinsAmount.ChangeText(coins.GetCoinsText());
        }

        public void SetJars(int jars)
        {
            _txtPotsNumber.TextRenderer.Text = jars.ToStringFast();
        }

        /// <summary>
        /// Clears the label instead of showing "0", so a zero jar count is shown as no number.
        /// </summary>
        public void SetZeroJars()
        {
            _txtPotsNumber.TextRenderer.Text = "";
        }

        /// <summary>
        /// Both accept buttons show the same price, formatted once.
        /// </summary>
        public void SetCost(double cost)
        {
            string costText = cost.GetCostText();
            _offerScreenbtnAccepttxtAccept.TextRenderer.Text = costText;
            _bearInMindbtnAccepttxtAccept.TextRenderer.Text = costText;
        }

        /// <summary>
        /// Posts the hide animation without waiting for it, then closes the popup with Unit.Nothing
        /// as its result.
        /// </summary>
        public void ClosePopup()
        {
            DeluxeOffer_Hide();
            DoClose(Unit.Nothing);
        }

        public void AnimateCoins()
        {
            AmountAnim_CollectCoinsAmount();
        }

        public void SetCoinsMore(double coins)
        {
            _txtMoreCoins.TextLineRenderer.Text = coins.ToShorthandStringWithFractional(3, 0);
        }

        /// <summary>
        /// Switches from the offer to the confirmation panel. The offer is hidden, the main close
        /// button is hidden and disabled, and the panel's accept button is enabled and wired for
        /// one click. The returned task finishes when "showMind" completes; the panel's own close
        /// button was wired in OnShowAnimationFinished.
        /// </summary>
        public Task ShowAreYouSure(CancellationToken token)
        {
            OfferScreen_HideOffer();
            _btnClose.Disabled = true;
            _btnClose.Visible = false;
            _bearInMindbtnAccept.Disabled = false;
            _bearInMindbtnAccept.Clicked += OnAreYouSureAcceptClicked;
            BearInMindbtnAccept_Up();
            return _bearInMind.PostStateMachineEventAsync("showMind", token);
        }

        /// <summary>
        /// Only these four buttons are disabled; the tap handler and the platform touch handler
        /// stay attached, so DialogClickedEvent and SkipJarsClicked can still be raised.
        /// </summary>
        public void DisableAllTouches()
        {
            _btnClose.Disabled = true;
            _btnMindClose.Disabled = true;
            _offerScreenbtnAccept.Disabled = true;
            _bearInMindbtnAccept.Disabled = true;
        }

        /// <summary>
        /// Turns a fraction into a whole percent rounded down, for example 0.155 → 15.5 → 15.
        /// Converting to decimal first keeps values such as 0.29 at exactly 29, where double
        /// arithmetic gives 28.999999999999996 and floors to 28. NaN, infinity or values beyond
        /// decimal's range throw OverflowException at the cast.
        /// </summary>
        public void SetInnerCircleDiscount(double innerCircleDiscountPercent)
        {
            _txtInnerPercentage.TextRenderer.Text = ((double) Math.Floor((decimal) innerCircleDiscountPercent * 100)).ToString();
        }

        public void ShowInnerCircle()
        {
            InnerCircleBadge_StaticBadge();
        }

        /// <summary>
        /// Overridden with an empty body, so a back-button press handled here has no effect on this
        /// popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Disposing is raised after base disposal, and then every handler this class may have
        /// attached is removed. Removing a handler that was never attached is a no-op for C#
        /// events, so the order of earlier calls does not matter here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                Disposing();
                _touchScreen.TouchEvent -= OnTouchEvent;
                _offerScreenbtnAccept.Clicked -= OnAcceptClicked;
                _bearInMindbtnAccept.Clicked -= OnAreYouSureAcceptClicked;
                _btnClose.Clicked -= OnCloseClicked;
                _btnMindClose.Clicked -= OnCloseClicked;
                Game.Platform.TouchPanel.Up -= TouchPanelOnUp;
            }
        }

        /// <summary>
        /// Runs each time the scene raises "StartTouch". It uses +=, so a second occurrence would
        /// attach each handler again.
        /// </summary>
        private void OnShowAnimationFinished()
        {
            StartBubbleSpeechEvent();
            _touchScreen.TouchEvent += OnTouchEvent;
            // The main close button and the confirmation panel's close button both report through
            // the same CloseClicked event.
            _btnClose.Clicked += OnCloseClicked;
            _btnMindClose.Clicked += OnCloseClicked;
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        /// <summary>
        /// Disables and detaches the button before raising BuyClicked, so a rapid second click
        /// cannot report the purchase twice.
        /// </summary>
        private void OnAcceptClicked()
        {
            _offerScreenbtnAccept.Disabled = true;
            _offerScreenbtnAccept.Clicked -= OnAcceptClicked;
            BuyClicked();
        }

        /// <summary>
        /// Same single-shot guard as OnAcceptClicked, for the confirmation panel's accept button;
        /// both raise the same BuyClicked event.
        /// </summary>
        private void OnAreYouSureAcceptClicked()
        {
            _bearInMindbtnAccept.Disabled = true;
            _bearInMindbtnAccept.Clicked -= OnAreYouSureAcceptClicked;
            BuyClicked();
        }

        /// <summary>
        /// Only touch releases advance the dialog; presses and moves on the touch area are ignored.
        /// </summary>
        private void OnTouchEvent(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is UpEvent)
                DialogClickedEvent();
        }

        /// <summary>
        /// These wrappers post state-machine events without waiting, unlike the Task-returning
        /// methods above; each name pairs a node with one of its event names.
        /// </summary>
        public void DeluxeOffer_Show()
        {
            _deluxeOffer.PostStateMachineEvent("show");
        }

        public void DeluxeOffer_Static()
        {
            _deluxeOffer.PostStateMachineEvent("static");
        }

        public void DeluxeOffer_Hide()
        {
            _deluxeOffer.PostStateMachineEvent("hide");
        }

        public void DeluxeOffer_Default()
        {
            _deluxeOffer.PostStateMachineEvent("default");
        }

        public void BubbleSpeech_ShowBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("showBubble");
        }

        public void BubbleSpeech_StaticBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("staticBubble");
        }

        public void BubbleSpeech_HideBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("hideBubble");
        }

        /// <summary>
        /// "emptyBubble" is one of the bubble's own states, separate from "hideBubble".
        /// </summary>
        public void BubbleSpeech_EmptyBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("emptyBubble");
        }

        public void Bear_AnimLong1Repeat()
        {
            _bear.PostStateMachineEvent("anim_long_1_repeat");
        }

        public void Bear_Anim2()
        {
            _bear.PostStateMachineEvent("anim_2");
        }

        public void Bear_AnimLong1()
        {
            _bear.PostStateMachineEvent("anim_long_1");
        }

        public void Bear_AnimLong2()
        {
            _bear.PostStateMachineEvent("anim_long_2");
        }

        public void Bear_Default()
        {
            _bear.PostStateMachineEvent("default");
        }

        public void Bear_Anim1Repeat()
        {
            _bear.PostStateMachineEvent("anim_1_repeat");
        }

        public void Bear_Anim2Repeat()
        {
            _bear.PostStateMachineEvent("anim_2_repeat");
        }

        public void Bear_Anim1()
        {
            _bear.PostStateMachineEvent("anim_1");
        }

        public void Bear_AnimLong2Repeat()
        {
            _bear.PostStateMachineEvent("anim_long_2_repeat");
        }

        /// <summary>
        /// OfferScreen_ShowOffer and OfferScreen_ShowFullOffer post the same events that ShowOffer
        /// and ShowFullOffer await. They skip the handler wiring, button enabling and StartRecount
        /// that those methods perform.
        /// </summary>
        public void OfferScreen_EmptyOffer()
        {
            _offerScreen.PostStateMachineEvent("emptyOffer");
        }

        public void OfferScreen_ShowOffer()
        {
            _offerScreen.PostStateMachineEvent("showOffer");
        }

        public void OfferScreen_ShowFullOffer()
        {
            _offerScreen.PostStateMachineEvent("showFullOffer");
        }

        public void OfferScreen_HideOffer()
        {
            _offerScreen.PostStateMachineEvent("hideOffer");
        }

        public void AmountAnim_StaticAmount()
        {
            _amountAnim.PostStateMachineEvent("staticAmount");
        }

        public void AmountAnim_CollectPotsAmount()
        {
            _amountAnim.PostStateMachineEvent("collectPotsAmount");
        }

        public void AmountAnim_CollectCoinsAmount()
        {
            _amountAnim.PostStateMachineEvent("collectCoinsAmount");
        }

        /// <summary>
        /// JarFly and LastJarFly call this before their own pot event to restart the pot animation.
        /// </summary>
        public void PotAnim_StaticPot()
        {
            _potAnim.PostStateMachineEvent("staticPot");
        }

        public void PotAnim_CollectPot()
        {
            _potAnim.PostStateMachineEvent("collectPot");
        }

        public void PotAnim_FinalPot()
        {
            _potAnim.PostStateMachineEvent("finalPot");
        }

        public void PotAnim_EmptyPot()
        {
            _potAnim.PostStateMachineEvent("emptyPot");
        }

        public void OfferScreenbtnAccept_NoSoundHover()
        {
            _offerScreenbtnAccept.PostStateMachineEvent("noSoundHover");
        }

        public void OfferScreenbtnAccept_YesSoundHover()
        {
            _offerScreenbtnAccept.PostStateMachineEvent("yesSoundHover");
        }

        public void OfferScreenbtnAccept_Disable()
        {
            _offerScreenbtnAccept.PostStateMachineEvent("disable");
        }

        /// <summary>
        /// ShowFullOffer posts "up" so the accept button starts in its released look once it is
        /// wired.
        /// </summary>
        public void OfferScreenbtnAccept_Up()
        {
            _offerScreenbtnAccept.PostStateMachineEvent("up");
        }

        public void InnerCircleBadge_EmptyBadge()
        {
            _innerCircleBadge.PostStateMachineEvent("emptyBadge");
        }

        public void InnerCircleBadge_StaticBadge()
        {
            _innerCircleBadge.PostStateMachineEvent("staticBadge");
        }

        /// <summary>
        /// These event names are capitalised, unlike the other state-machine events here, and must
        /// match the scene exactly.
        /// </summary>
        public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox()
        {
            _extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox");
        }

        public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox()
        {
            _extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox");
        }

        public void BearInMind_EmptyMind()
        {
            _bearInMind.PostStateMachineEvent("emptyMind");
        }

        public void BearInMind_ShowMind()
        {
            _bearInMind.PostStateMachineEvent("showMind");
        }

        public void BearInMind_StaticMind()
        {
            _bearInMind.PostStateMachineEvent("staticMind");
        }

        public void BearInMind_HideMind()
        {
            _bearInMind.PostStateMachineEvent("hideMind");
        }

        public void BtnMindClose_NoSoundHover()
        {
            _btnMindClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnMindClose_YesSoundHover()
        {
            _btnMindClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnMindClose_Up()
        {
            _btnMindClose.PostStateMachineEvent("up");
        }

        public void BearInMindbtnAccept_NoSoundHover()
        {
            _bearInMindbtnAccept.PostStateMachineEvent("noSoundHover");
        }

        public void BearInMindbtnAccept_YesSoundHover()
        {
            _bearInMindbtnAccept.PostStateMachineEvent("yesSoundHover");
        }

        /// <summary>
        /// Posts the button's "disable" visual state only; it does not set Disabled, so clicks are
        /// still delivered.
        /// </summary>
        public void BearInMindbtnAccept_Disable()
        {
            _bearInMindbtnAccept.PostStateMachineEvent("disable");
        }

        /// <summary>
        /// ShowAreYouSure uses this to show the confirmation accept button in its released look.
        /// </summary>
        public void BearInMindbtnAccept_Up()
        {
            _bearInMindbtnAccept.PostStateMachineEvent("up");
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

        /// <summary>
        /// Each lookup runs under its parent node, which keeps repeated ids apart. "btnAccept" and
        /// "txtAccept" exist under both the offer screen and the confirmation panel, and
        /// "containerAnimation" exists at the scene root and under the offer screen. Parents are
        /// looked up before their children, so this order must be kept when adding nodes.
        /// </summary>
        protected override void InitializeComponents()
        {
            _deluxeOffer = _sceneObject.FindById<ControlNode>("deluxeOffer");
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _touchScreen = _deluxeOffer.FindById<WidgetNode>("touchScreen");
            _txtHoneyCellar = _deluxeOffer.FindById<BitmapTextNode>("txtHoneyCellar");
            _bubbleSpeech = _deluxeOffer.FindById<ControlNode>("bubbleSpeech");
            _bear = _deluxeOffer.FindById<ControlNode>("bear");
            _offerScreen = _deluxeOffer.FindById<ControlNode>("offerScreen");
            _bearInMind = _deluxeOffer.FindById<ControlNode>("bearInMind");
            _btnClose = _deluxeOffer.FindById<ButtonNode>("btnClose");
            _texts = _bubbleSpeech.FindById<ContainerNode>("texts");
            _txtBubble = _bubbleSpeech.FindById<MultilineBitmapTextNode>("txtBubble");
            _amountAnim = _offerScreen.FindById<ControlNode>("amountAnim");
            _potAnim = _offerScreen.FindById<ControlNode>("potAnim");
            _txtMoreHoney = _offerScreen.FindById<BitmapTextNode>("txtMoreHoney");
            _txtMoreCoins = _offerScreen.FindById<BitmapTextNode>("txtMoreCoins");
            _innerCircleBadge = _offerScreen.FindById<ControlNode>("innerCircleBadge");
            _extraBenefitsBoxContainer = _offerScreen.FindById<ControlNode>("ExtraBenefitsBoxContainer");
            _offerScreencontainerAnimation = _offerScreen.FindById<ContainerNode>("containerAnimation");
            _txtBearInMind = _bearInMind.FindById<BitmapTextNode>("txtBearInMind");
            _txtThisOffer = _bearInMind.FindById<MultilineBitmapTextNode>("txtThisOffer");
            _txtNumberCoins = _bearInMind.FindById<BitmapTextNode>("txtNumberCoins");
            _btnMindClose = _bearInMind.FindById<ButtonNode>("btnMindClose");
            _offerScreenbtnAccept = _offerScreen.FindById<ButtonNode>("btnAccept");
            _bearInMindbtnAccept = _bearInMind.FindById<ButtonNode>("btnAccept");
            _txtThanks = _texts.FindById<MultilineBitmapTextNode>("txtThanks");
            _txtEnjoy = _texts.FindById<MultilineBitmapTextNode>("txtEnjoy");
            _txtCoinsAmount = _amountAnim.FindById<BitmapTextNode>("txtCoinsAmount");
            _txtPotsNumber = _potAnim.FindById<BitmapTextNode>("txtPotsNumber");
            _txtInnerPercentage = _innerCircleBadge.FindById<BitmapTextNode>("txtInnerPercentage");
            _extraBenefitsBox = _extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
            _offerScreenbtnAccepttxtAccept = _offerScreenbtnAccept.FindById<BitmapTextNode>("txtAccept");
            _bearInMindbtnAccepttxtAccept = _bearInMindbtnAccept.FindById<BitmapTextNode>("txtAccept");
            // Base initialisation runs after every field is assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// Read once by the constructor into _dialogLines, so later changes to these text nodes do
        /// not reach the bubble.
        /// </summary>
        public string TxtThanksText => _txtThanks.GetVisualText();
        public string TxtEnjoyText => _txtEnjoy.GetVisualText();
    }
}
