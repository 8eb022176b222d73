/*
 * View for the quick buy offer: a small widget and an expandable popup, both loaded from one
 * scene. It offers text setters, raises touch and button events for presenters, and has helpers
 * that post named events to the scene's state machines. The scene reports its progress back
 * through event filters, which update _widgetCurrentState and _isPopupExpanded, and ExpandPopup
 * reads both to pick the transition to post. The sale percent is stored by SetPercent and counted
 * up from zero on the popup when the scene emits startPercentAnim.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Attributes;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Controls.V3;
using Monosyne.Utils;
using Monosyne.Input.Events;
using Monosyne.Content;
using BRITEVEX.Payments.API.Model;
using Monosyne.Events.Filters;
using Monosyne.Events;

namespace BRITEVEX.QuickBuyOffer.View.Panel {
	/// <summary>
	/// The scene named here must contain the node ids that InitializeComponents looks up.
	/// </summary>
	[SceneResource("PersonalOffer/QuickBuy/widget/scene.object", ScreenConstructor.OrthographicByWidth, SceneVersion.Epsilon)]
	public class QuickBuyOfferPanel : UIControlV3, IPresenterView, IQuickBuyOfferView {
        public event Action OnWidgetClicked = () => { };
        public event Action<TransactionSourceType> OnBuyButtonClicked = (c) => { };
        public event Action OnCloseButtonClicked = () => { };
        public event Action Disposing = () => { };

        /// <summary>
        /// Both names are state machine events: Widget_State0 and Widget_State1 post them, and the
        /// matching filters record which one the widget last reached.
        /// </summary>
        private const string WidgetState0 = "state0";
        private const string WidgetState1 = "state1";

        private readonly Animator _percentAnimator;
        
        /// <summary>
        /// Holds the last widget state the scene reported; ExpandPopup picks finishFromPercent for
        /// state1 and finishFromTimer for anything else, including while the field is still null.
        /// </summary>
        private string _widgetCurrentState;
        /// <summary>
        /// Set by ShowWidgetInIntroMode or by the popupStarted event, and cleared by widgetStarted;
        /// while it is true, ExpandPopup does nothing.
        /// </summary>
        private bool _isPopupExpanded;
        /// <summary>
        /// Target of the count-up; if SetPercent has not run before the scene emits
        /// startPercentAnim, the count ends at 0.
        /// </summary>
        private double _percentValue;

        public QuickBuyOfferPanel(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager) {
#pragma warning disable 612, 618
            // Each filter runs its action when its node's state machine emits the named event, so
            // these fields follow what the scene reached rather than what was posted.
            var widgetState0EventFilter = new EventFilterByEventName(WidgetState0, () => _widgetCurrentState = WidgetState0);
            var widgetState1EventFilter = new EventFilterByEventName(WidgetState1, () => _widgetCurrentState = WidgetState1);
            var popupShownEventFilter = new EventFilterByEventName("widgetStarted", () => _isPopupExpanded = false);
            var popupExpandEventFilter = new EventFilterByEventName("popupStarted", () => _isPopupExpanded = true);
            var resetCounterFilter = new EventFilterByEventName("setPercentToZero", () => SetPopupPercent(0));
            var counterAnimationFilter = new EventFilterByEventName("startPercentAnim", ShowPercentWithAnim);
            _popup.EventFilters.Add(counterAnimationFilter);
            // popupStarted is watched on the close button, not on the popup, so expansion is
            // recorded when that button's state machine emits it.
            _btn_close.EventFilters.Add(popupExpandEventFilter);
            _widget.EventFilters.Add(widgetState0EventFilter);
            _widget.EventFilters.Add(widgetState1EventFilter);
            _widget.EventFilters.Add(popupShownEventFilter);
            _widget.EventFilters.Add(resetCounterFilter);
#pragma warning restore 612, 618
            // Only the touch's up event raises OnWidgetClicked, so a press that is never released
            // does not count as a click.
            _bg.TouchEvent += delegate (WidgetNode w, AbstractTouchEvent e) { 
                e.FilterEvent<UpEvent>(() => OnWidgetClicked());
            };
            _btn_close.Clicked += () => OnCloseButtonClicked();
            // The two pay buttons raise the same event and differ only in the
            // TransactionSourceType they pass.
            _popupbtn_pay.Clicked += () => OnBuyButtonClicked(TransactionSourceType.CollapsedOfferPopup);
            _widgetbtn_pay.Clicked += () => OnBuyButtonClicked(TransactionSourceType.ExpandedOfferWidget);
            
            _percentAnimator = new Animator(FramePulse);
            _bg.AcceptTouch = true;
            _touchPopupFake.AcceptTouch = true;
            _touchPopupFake.HoverPointerType = Monosyne.Input.PointerType.None;
        }

        /// <summary>
        /// Coins and price are written to both the popup copy and the widget copy of each text, so
        /// the two views stay in step.
        /// </summary>
        public void SetCoins(string coinsAmountTxt) {
            _popuptxt_numberOfCoins.TextLineRenderer.Text = coinsAmountTxt;
            _widgettxt_numberOfCoins.TextLineRenderer.Text = coinsAmountTxt;
        }

        public void SetPrice(string costTxt) {
            _popupbtn_paytxt_pay.TextRenderer.Text = costTxt;
            _widgetbtn_paytxt_pay.TextRenderer.Text = costTxt;
        }

        /// <summary>
        /// The widget shows the raw value, for example 35.5 as "35.5", while the popup counter goes
        /// through SetPopupPercent and ends on 36.
        /// </summary>
        public void SetPercent(double percentValue) {
            _percentValue = percentValue;
            _txt_percentOfSale.TextRenderer.Text = percentValue.ToString();
        }

        public void SetWasAmount(string wasAmountTxt) {
            _txt_text1.TextRenderer.Text = wasAmountTxt;
        }

        public void SetTimerTxt(string time) {
            _popuptxt_time.TextLineRenderer.Text = time;
            _widgettxt_time.TextLineRenderer.Text = time;
        }

        public void ShowWidget() {
            // State1 is recorded before the scene confirms it, so an ExpandPopup called right
            // afterwards takes the finishFromPercent path.
            _widgetCurrentState = WidgetState1;
            Widget_Start();
            Popup_Default();
        }

        public void ShowWidgetInIntroMode() {
            // Marking the popup expanded up front turns ExpandPopup into a no-op in intro mode;
            // the counter is zeroed before countValue so the count starts again from 0.
            _isPopupExpanded = true;
            Popup_Show();
            Widget_Default();
            SetPopupPercent(0);
            AnimationPercent_CountValue();
        }

        public void CollapsePopup() {
            // Collapsing goes through the close button's state machine rather than the popup's.
            Btn_close_Close();
        }

        public void ExpandPopup() {
            // _isPopupExpanded turns true only when popupStarted arrives, so calls made before
            // then post the finish transition again.
            if (_isPopupExpanded) {
                return;
            }

            if (_widgetCurrentState == WidgetState1) {
                Widget_FinishFromPercent();
            } else {
                Widget_FinishFromTimer();
            }
            AnimationPercent_CountValue();
        }
        
        public void AddCustomBackground(ImageStreamNode imageBgNode) {
            _bg_place.AddChild(imageBgNode);
        }

        private void ShowPercentWithAnim() {
            // Interpolates linearly from 0 to _percentValue, and each step goes through
            // SetPopupPercent.
            _percentAnimator.Interpolation(1000, 0, _percentValue, d => SetPopupPercent(d), MathHelper.LinearInterpolation);
        }
        
        private void SetPopupPercent(double value) {
            // Rounds half away from zero, so 34.5 shows 35 and -2.5 shows -3, where the default
            // banker's rounding would give 34 and -2.
            var curValue = Math.Round(value, MidpointRounding.AwayFromZero);
            _animationPercenttxt_percentOfSale.TextRenderer.Text = curValue.ToString();
        }

        protected override void Dispose(bool disposing) {
            // Disposing is raised only on an explicit dispose, and before base.Dispose runs.
            if (disposing) {
                Disposing();
            }
            base.Dispose(disposing);
        }

        #region StateMachineEvents
        /// <summary>
        /// Each helper posts one named event to a node's state machine; the name must match the
        /// scene, and the scene's reaction comes back only through the event filters.
        /// </summary>
        public void Popup_Default() {
            _popup.PostStateMachineEvent("default");
        }

        public void Popup_Show() {
            _popup.PostStateMachineEvent("show");
        }

        public void Popup_ClosePopup() {
            _popup.PostStateMachineEvent("closePopup");
        }

        public void Popup_OpenPopup() {
            _popup.PostStateMachineEvent("openPopup");
        }

        public void Popupbtn_pay_Up() {
            _popupbtn_pay.PostStateMachineEvent("up");
        }

        public void Popupbtn_pay_Close() {
            _popupbtn_pay.PostStateMachineEvent("close");
        }

        public void Popupbtn_pay_Open() {
            _popupbtn_pay.PostStateMachineEvent("open");
        }

        public void AnimationPercent_Default() {
            _animationPercent.PostStateMachineEvent("default");
        }

        public void AnimationPercent_CountValue() {
            _animationPercent.PostStateMachineEvent("countValue");
        }

        public void AnimationPercent_CycleAnimation() {
            _animationPercent.PostStateMachineEvent("cycleAnimation");
        }

        public void Btn_close_Up() {
            _btn_close.PostStateMachineEvent("up");
        }

        public void Btn_close_Close() {
            _btn_close.PostStateMachineEvent("close");
        }

        public void Btn_close_Open() {
            _btn_close.PostStateMachineEvent("open");
        }

        public void Widget_Default() {
            _widget.PostStateMachineEvent("default");
        }

        public void Widget_Start() {
            _widget.PostStateMachineEvent("start");
        }

        /// <summary>
        /// These post the same names the widget filters listen for, so if the scene echoes them
        /// back, _widgetCurrentState follows.
        /// </summary>
        public void Widget_State0() {
            _widget.PostStateMachineEvent(WidgetState0);
        }

        public void Widget_State1() {
            _widget.PostStateMachineEvent(WidgetState1);
        }

        public void Widget_FinishFromPercent() {
            _widget.PostStateMachineEvent("finishFromPercent");
        }

        public void Widget_FinishFromTimer() {
            _widget.PostStateMachineEvent("finishFromTimer");
        }

        public void Widgetbtn_pay_Up() {
            _widgetbtn_pay.PostStateMachineEvent("up");
        }

        public void Widgetbtn_pay_Close() {
            _widgetbtn_pay.PostStateMachineEvent("close");
        }

        public void Widgetbtn_pay_Open() {
            _widgetbtn_pay.PostStateMachineEvent("open");
        }

        #endregion

        #region Generated code
        /// <summary>
        /// These node fields are filled by InitializeComponents; the constructor body reads them,
        /// so they must be set before it runs.
        /// </summary>
        public ControlNode _popup;
        public ControlNode _widget;
        public WidgetNode _touchPopupFake;

        public ContainerNode _bg_place;
        public ControlNode _animationPercent;
        public BitmapTextNode _txt_text1;
        public BitmapTextNode _txt_text0;
        public ButtonNode _btn_close;
        public WidgetNode _bg;
        public BitmapTextNode _txt_coins;
        public BitmapTextNode _txt_sale;
        public BitmapTextNode _txt_percentOfSale;
        public BitmapTextNode _popuptxt_time;
        public BitmapTextNode _widgettxt_time;
        public ButtonNode _popupbtn_pay;
        public ButtonNode _widgetbtn_pay;
        public BitmapTextNode _popuptxt_numberOfCoins;
        public BitmapTextNode _widgettxt_numberOfCoins;
        public BitmapTextNode _animationPercenttxt_sale;
        public BitmapTextNode _animationPercenttxt_percentOfSale;
        public BitmapTextNode _popupbtn_paytxt_pay;
        public BitmapTextNode _widgetbtn_paytxt_pay;

        /// <summary>
        /// Several ids repeat under different parents, such as txt_time, btn_pay and
        /// txt_numberOfCoins under popup and widget, and txt_percentOfSale under widget and
        /// animationPercent. Each lookup is therefore scoped to its parent node, and each parent is
        /// found before its children.
        /// </summary>
        protected override void InitializeComponents() {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            _widget = _sceneObject.FindById<ControlNode>("widget");
            _touchPopupFake = _popup.FindById<WidgetNode>("touchPopupFake");
            _bg_place = _popup.FindById<ContainerNode>("bg_place");
            _animationPercent = _popup.FindById<ControlNode>("animationPercent");
            _txt_text1 = _popup.FindById<BitmapTextNode>("txt_text1");
            _txt_text0 = _popup.FindById<BitmapTextNode>("txt_text0");
            _btn_close = _popup.FindById<ButtonNode>("btn_close");
            _bg = _widget.FindById<WidgetNode>("bg");
            _txt_coins = _widget.FindById<BitmapTextNode>("txt_coins");
            _txt_sale = _widget.FindById<BitmapTextNode>("txt_sale");
            _txt_percentOfSale = _widget.FindById<BitmapTextNode>("txt_percentOfSale");
            _popuptxt_time = _popup.FindById<BitmapTextNode>("txt_time");
            _widgettxt_time = _widget.FindById<BitmapTextNode>("txt_time");
            _popupbtn_pay = _popup.FindById<ButtonNode>("btn_pay");
            _widgetbtn_pay = _widget.FindById<ButtonNode>("btn_pay");
            _popuptxt_numberOfCoins = _popup.FindById<BitmapTextNode>("txt_numberOfCoins");
            _widgettxt_numberOfCoins = _widget.FindById<BitmapTextNode>("txt_numberOfCoins");
            _animationPercenttxt_sale = _animationPercent.FindById<BitmapTextNode>("txt_sale");
            _animationPercenttxt_percentOfSale = _animationPercent.FindById<BitmapTextNode>("txt_percentOfSale");
            _popupbtn_paytxt_pay = _popupbtn_pay.FindById<BitmapTextNode>("txt_pay");
            _widgetbtn_paytxt_pay = _widgetbtn_pay.FindById<BitmapTextNode>("txt_pay");
            // The base class's initialization runs only after every node field has been assigned.
            base.InitializeComponents();
        }
        #endregion
    }
}
