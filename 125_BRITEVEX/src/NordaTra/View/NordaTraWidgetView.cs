/*
 * Drives a widget that shows a currency balance and an average bet, plus three overlays: a
 * bet-progress indicator, a buy tooltip and a first-time tooltip. The model pushes values through
 * events hooked in UpdateView: plain changes rewrite the text, while updates animate it from the
 * last stored value. GameTimers hide the bet indicator and the buy tooltip after a delay, and
 * boolean flags keep the overlays from stacking. Most visual changes are made by posting named
 * events to the scene nodes' state machines. SetSecondCurrencyFormat must run before any number
 * above the placeholder threshold is shown, because it is the only place the formatter is created.
 */
#region using directives

using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using EventBus;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using SF.Common.UI;
using BRITEVEX.Widgets.API;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.NordaTra.Data;
using BRITEVEX.TextValueFormatter.Implementation;
using Monosyne.Ext;

#endregion

namespace BRITEVEX.NordaTra.View {
	/// <summary>
	/// Bound to a V3 scene object; every node field below is resolved by id from that scene in
	/// InitializeComponents.
	/// </summary>
	[SceneResource("NordaTra/Widget/sceneNordaTraWidget@.object", ScreenConstructor.NodeContentManagerEventBus, SceneVersion.V3)]
	public class NordaTraWidgetView : WidgetViewBase<NordaTraWidgetModel> {
		#region Constants

		/// <summary>
		/// Delay handed to the one-shot timer that hides the bet indicator; the larger delay below
		/// does the same for the buy tooltip.
		/// </summary>
		private const float BetIndicatorDelay = 3000f;
		private const float BuyTooltipDelay = 5000f;
		/// <summary>
		/// Duration passed to ProgressAnimator for both the balance and the average-bet count-up.
		/// </summary>
		private const float BalanceIncrementingTime = 750f;

		#endregion

		#region Fields

		/// <summary>
		/// Stays null until SetSecondCurrencyFormat runs, and FormatTextValue and
		/// IncrementTextAnimation use it without a null check.
		/// </summary>
		private NumberFormatter _formatter;
		private readonly IEventBusPublisher _eventBusPublisher;
		/// <summary>
		/// These three flags keep the overlays apart: ShowBetIndicatorProgress returns early while
		/// either tooltip flag is set, and the show and hide helpers read them so that each state
		/// event is posted once per transition.
		/// </summary>
		private bool _betIndicatorShowed;
		private bool _buyTooltipActive;
		private bool _ftueTooltipActive;
		private GameTimer _betTimer;
		private GameTimer _buyTimer;
		/// <summary>
		/// Start points for the next count-up animation; they are overwritten as soon as an
		/// animation begins, not when it ends.
		/// </summary>
		private double _previousBalance;
		private double _previousAverageBet;
		/// <summary>
		/// Snapshot of Model.IsAvailablePrice that lets TryShowBuyTooltip react only to a
		/// false-to-true change.
		/// </summary>
		private bool _previousPriceAvailable;

		/// <summary>
		/// Public node references filled by InitializeComponents; the names follow the scene ids
		/// they were looked up with.
		/// </summary>
		public ControlNode _nordaTraWidget;
		public WidgetNode _btn_widget;
		public ControlNode _ftue_tooltip;
		public WidgetNode _available_purchase_tooltip;
		public ControlNode _betIndicator;
		public ControlNode _bg_widget;
		public BitmapTextNode _txt_average_bet;
		public ControlNode _splash;
		public ContainerNode _icon_watermark_fly_target;
		public WidgetNode _btn_buy;
		public WidgetNode _btn_latter;
		public ProgressBarNode _progressBarBetIndication;
		public ControlNode _progress_coin;
		public ControlNode _widget_bg;
		public BitmapTextNode _txt_balance;
		public ControlNode _progress_shine;
		public ContainerNode _root;
		public TexturedMeshNode _base;
		public TexturedMeshNode _widget_gold_frame;
		public TexturedMeshNode _widget_shop;
		public TexturedSkinnerNode _slotof_base;
		public TexturedSkinnerNode _slotof_orange;
		public TexturedSkinnerNode _slotof;
		public TexturedSkinnerNode _figz;
		public TexturedMeshNode _avg_bet;
		public TexturedMeshNode _avg_be_screen;
		public TexturedMeshNode _coin_base;
		public TexturedMeshNode _coin;
		public TexturedMeshNode _coin_screen;
		public TexturedMeshNode _sale_ribbon2;
		public IReadOnlyCollection<TexturedMeshNode> _widget_bgshine_purple;
		public IReadOnlyCollection<TexturedMeshNode> _widget_bgshine_yellow;
		public ContainerNode _scale;
		public ContainerNode _widget_center;
		public ContainerNode _shines;
		public ContainerNode _text;
		public ContainerNode _widget_centercoin;
		public ContainerNode _shine_yellow1;
		public ContainerNode _shine_purple1;
		public ContainerNode _shine_yellow2;
		public ContainerNode _shine_yellow3;
		public ContainerNode _shine_yellow4;
		public ContainerNode _shine_yellow5;
		public ContainerNode _shine_yellow6;
		public ContainerNode _shine_yellow7;
		public ContainerNode _shine_yellow8;
		public ContainerNode _shine_yellow9;
		public ContainerNode _shine_purple2;
		public ContainerNode _shine_purple3;
		public ContainerNode _shine_purple4;
		public ContainerNode _shine_purple5;
		public ContainerNode _shine_purple6;
		public ContainerNode _dn;
		public ContainerNode _up;

		#endregion

		#region Constructor

		/// <summary>
		/// The body uses _btn_widget, _btn_latter and _btn_buy at once, so those fields must
		/// already hold their nodes from InitializeComponents when it runs.
		/// </summary>
		public NordaTraWidgetView(ContainerNode node, IHierarchicContentManager contentManager, IEventBusPublisher eventBusPublisher) : base(node, contentManager) {
			_btn_widget.TouchEvent += OnWidgetClicked;
			// Move events go to PanelMove, and only up events trigger the buy and later actions.
			_btn_widget.TouchEvent += (b, e) => e.FilterEvent<MoveEvent>(PanelMove);
			_btn_latter.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(OnLaterClicked);
			_btn_buy.TouchEvent += (w, e) => e.FilterEvent<UpEvent>(OnBuyClicked);
			_eventBusPublisher = eventBusPublisher;
			_betTimer = new GameTimer(BetIndicatorDelay, GameTimer.TimerMode.OneShot);
			// Each one-shot timer is stopped right after creation so it stays idle until
			// ShowBetIndicatorProgress or ShowBuyTooltip starts it.
			_betTimer.Stop();
			_betTimer.Elapsed += HideBetIndicator;
			_buyTimer = new GameTimer(BuyTooltipDelay, GameTimer.TimerMode.OneShot);
			_buyTimer.Stop();
			_buyTimer.Elapsed += HideBuyTooltip;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Width reported to the model while the buy tooltip is open: the button's touch width plus
		/// the tooltip's, so 200 and 300 give 500.
		/// </summary>
		private int MaxWidgetWidth => _btn_widget.TouchableArea.Width + _available_purchase_tooltip.TouchableArea.Width;

		#endregion

		#region Methods

		/// <summary>
		/// Writes the current values before subscribing, so the first text comes from the plain
		/// setters and only later model updates animate.
		/// </summary>
		protected override void UpdateView() {
			base.UpdateView();
			SetBalance(Model.CurrencyBalance);
			SetAverageBet(Model.AverageBet);
			Model.OnBalanceChanged += SetBalance;
			Model.OnBalanceUpdated += UpdateBalance;
			Model.OnAverageBetChanged += UpdateAverageBet;
		}

		/// <summary>
		/// Sets the text without animation and records the value as the start of the next count-up.
		/// </summary>
		private void SetAverageBet(double averageBet) {
			_txt_average_bet.ChangeText(FormatTextValue(averageBet));
			_previousAverageBet = averageBet;
		}

		/// <summary>
		/// Values at or below 0.00001 skip the animation. The text shows the placeholder instead, and
		/// the stored previous value still becomes the new one, so the next animation starts from that
		/// near-zero value.
		/// </summary>
		private void UpdateAverageBet(double averageBet) {
			// The threshold matches FormatTextValue, so values the formatter would turn into the
			// placeholder are never animated.
			if (averageBet > 0.00001f) {
				IncrementTextAnimation(_txt_average_bet, _previousAverageBet, averageBet, BalanceIncrementingTime);
			}
			else {
				_txt_average_bet.ChangeText(FormatTextValue(averageBet));
			}
			_previousAverageBet = averageBet;
		}

		/// <summary>
		/// Besides the balance, this resets the price-availability snapshot, so a plain balance
		/// change sets a new baseline for TryShowBuyTooltip.
		/// </summary>
		private void SetBalance(double balance) {
			_txt_balance.ChangeText(FormatTextValue(balance));
			_previousBalance = balance;
			_previousPriceAvailable = Model.IsAvailablePrice;
		}

		/// <summary>
		/// The previous balance jumps to the target right away, so an update that arrives
		/// mid-animation starts from the new target rather than from the number on screen.
		/// </summary>
		private void UpdateBalance(double balance) {
			Splash_SplashAnim();
			IncrementTextAnimation(_txt_balance, _previousBalance, balance, BalanceIncrementingTime);
			_previousBalance = balance;
		}

		/// <summary>
		/// Zero, negative and tiny values such as 0.000001 all show "-" instead of a formatted
		/// number.
		/// </summary>
		private string FormatTextValue(double value) {
			if (value < 0.00001f) {
				return "-";
			}

			return _formatter.Format(value);
		}

		/// <summary>
		/// Each step checks for null, so a second call, or a call made before the model or nodes
		/// exist, skips the parts already released.
		/// </summary>
		public override void Dispose() {
			if (_betTimer != null) {
				_betTimer.Stop();
				_betTimer.Elapsed -= HideBetIndicator;
				// Clearing the timers makes a repeated Dispose skip the timer block.
				_betTimer = null;
			}
			if (_buyTimer != null) {
				_buyTimer.Stop();
				_buyTimer.Elapsed -= HideBuyTooltip;
				_buyTimer = null;
			}
			if (Model != null) {
				Model.OnBalanceChanged -= SetBalance;
				Model.OnBalanceUpdated -= UpdateBalance;
				Model.OnAverageBetChanged -= UpdateAverageBet;
			}
			if (_btn_widget != null) {
				_btn_widget.TouchEvent -= OnWidgetClicked;
			}
			base.Dispose();
		}

		/// <summary>
		/// Falls back to two fixed decimals when the string is null, empty or no FormatterType
		/// name; the parse ignores case, so "fixed2decimals" matches too, and Enum.TryParse also
		/// accepts numeric strings.
		/// </summary>
		public void SetSecondCurrencyFormat(string secondCurrencyFormat) {
			_formatter = new NumberFormatter(FormatterType.Fixed2Decimals);
			if (!string.IsNullOrEmpty(secondCurrencyFormat) && Enum.TryParse(secondCurrencyFormat, true, out FormatterType result)) {
				_formatter = new NumberFormatter(result);
			}
		}

		/// <summary>
		/// The first call starts the hide timer and plays the show state; later calls reset the
		/// timer instead of showing again. The progress value is applied in both cases.
		/// </summary>
		public void ShowBetIndicatorProgress(double currentProgress, bool forceSet = false) {
			// While the buy or first-time tooltip is up, progress updates are dropped entirely,
			// not queued.
			if (_buyTooltipActive || _ftueTooltipActive) {
				return;
			}
			if (!_betIndicatorShowed) {
				_betTimer.Start();
				BetIndicator_Show();
				_betIndicatorShowed = true;
			}
			else {
				_betTimer.Reset();
			}
			SetBetIndicatorProgress(currentProgress, forceSet);
		}

		/// <summary>
		/// Used both as the timer's Elapsed handler and directly from the tooltip and click paths;
		/// the flag makes repeated calls post hide only once.
		/// </summary>
		private void HideBetIndicator() {
			_betTimer.Stop();
			if (_betIndicatorShowed) {
				BetIndicator_Hide();
				_betIndicatorShowed = false;
			}
		}

		/// <summary>
		/// With forceSet the bar jumps to the value. Otherwise it plays the shine and animates from
		/// the bar's current value to the target over 500. Because the method is async void,
		/// callers cannot await it or see its exceptions.
		/// </summary>
		private async void SetBetIndicatorProgress(double currentProgress, bool forceSet = false) {
			if (forceSet) {
				_progressBarBetIndication.Numeric.Value = (float)currentProgress;
			}
			else {
				var val = _progressBarBetIndication.Numeric.Value;
				Progress_shine_Shine();
				await _progressBarBetIndication.StartActionAsync(
					_progressBarBetIndication.GetAnimateProgressBarValueAction(val, (float)currentProgress, 500)
				);
			}
		}

		/// <summary>
		/// The animator is driven by the game's frame pulse and floors each value before
		/// formatting, so 10.75 reaches the formatter as 10. The last frame therefore shows the
		/// floored target, while SetBalance shows the exact value. This path does not use the "-"
		/// placeholder.
		/// </summary>
		private void IncrementTextAnimation(BitmapTextNode textNode, double prevBalance, double balance, float time) {
			new ProgressAnimator(textNode.Game.FramePulse, prevBalance, value => textNode.ChangeText(_formatter.Format(Math.Floor(value)))).
				Animate(balance, time);
		}

		public void HandleAvailablePrice() {
			ChangeBgView();
		}

		/// <summary>
		/// Chooses the background state from the model's current price availability, not from the
		/// stored snapshot.
		/// </summary>
		private void ChangeBgView() {
			if (Model.IsAvailablePrice) {
				Bg_widget_WidgetPurchase();
			}
			else {
				Bg_widget_WidgetIdle();
			}
		}

		/// <summary>
		/// Example: a snapshot of false and a model value of true shows the tooltip; a second call
		/// while the value stays true does nothing. The snapshot is refreshed on every call.
		/// </summary>
		public void TryShowBuyTooltip() {
			if (!_previousPriceAvailable && Model.IsAvailablePrice) {
				// The bet indicator is hidden first because it cannot be shown again while the buy
				// tooltip flag is set.
				if (_betIndicatorShowed) {
					_betTimer.Stop();
					_betTimer.Reset();
					HideBetIndicator();
				}
				ShowBuyTooltip();
			}
			_previousPriceAvailable = Model.IsAvailablePrice;
		}

		/// <summary>
		/// The guard keeps a tooltip that is already open from restarting its timer or telling the
		/// model it opened again.
		/// </summary>
		private void ShowBuyTooltip() {
			if (!_buyTooltipActive) {
				_buyTimer.Start();
				Available_purchase_tooltip_Show();
				_buyTooltipActive = true;
				Model.SetBuyTooltipOpened(MaxWidgetWidth);
			}
		}

		/// <summary>
		/// Reached from the timer, the buy and later buttons and a widget click; the flag makes
		/// Model.SetBuyTooltipClosed fire once per opening.
		/// </summary>
		private void HideBuyTooltip() {
			_buyTimer.Stop();
			if (_buyTooltipActive) {
				Available_purchase_tooltip_Hide();
				_buyTooltipActive = false;
				Model.SetBuyTooltipClosed();
			}
		}

		/// <summary>
		/// The button's down state finishes before the model is told, and the tooltip closes only
		/// after that.
		/// </summary>
		private async void OnBuyClicked() {
			await _btn_buy.PostStateMachineEventAsync("down_btn_buy");
			Model.SetOpenStoreBtnClicked();
			HideBuyTooltip();
		}

		/// <summary>
		/// Same flow as buying, but the model is not notified; only the tooltip closes.
		/// </summary>
		private async void OnLaterClicked() {
			await _btn_latter.PostStateMachineEventAsync("down_btn_latter");
			HideBuyTooltip();
		}

		/// <summary>
		/// Sets the flag and posts show without checking whether the tooltip is already visible;
		/// while the flag is set, bet progress is suppressed.
		/// </summary>
		public void TryShowFtueTooltip() {
			_ftueTooltipActive = true;
			Ftue_tooltip_Show();
		}

		public void TryHideFtueTooltip() {
			if (_ftueTooltipActive) {
				_ftueTooltipActive = false;
				Ftue_tooltip_Hide();
			}
		}

		/// <summary>
		/// Only TouchEvent instances are handled here; move events are routed to PanelMove by the
		/// other subscription.
		/// </summary>
		private async void OnWidgetClicked(WidgetNode node, AbstractTouchEvent touch) {
			if (touch is TouchEvent) {
				// The handler detaches itself while the down animation is awaited, so further
				// touches cannot start overlapping runs. It reattaches after WidgetClicked
				// returns.
				_btn_widget.TouchEvent -= OnWidgetClicked;
				// All three overlays close before the press animation plays.
				HideBuyTooltip();
				HideBetIndicator();
				TryHideFtueTooltip();
				await _btn_widget.PostStateMachineEventAsync("down");
				WidgetClicked();
				_btn_widget.TouchEvent += OnWidgetClicked;
			}
		}

		private void PanelMove(MoveEvent moveEvent) {
		}

		#region State machine

		/// <summary>
		/// Each method in this region posts one named event to a node's state machine; the strings
		/// must match the state names authored in the scene.
		/// </summary>
		public void Btn_widget_Idle() {
			_btn_widget.PostStateMachineEvent("idle");
		}

		public void Btn_widget_Down() {
			_btn_widget.PostStateMachineEvent("down");
		}

		public void Ftue_tooltip_Default() {
			_ftue_tooltip.PostStateMachineEvent("default");
		}

		public void Ftue_tooltip_Show() {
			_ftue_tooltip.PostStateMachineEvent("show");
		}

		public void Ftue_tooltip_Static() {
			_ftue_tooltip.PostStateMachineEvent("static");
		}

		public void Ftue_tooltip_Hide() {
			_ftue_tooltip.PostStateMachineEvent("hide");
		}

		public void Available_purchase_tooltip_Default() {
			_available_purchase_tooltip.PostStateMachineEvent("default");
		}

		public void Available_purchase_tooltip_Show() {
			_available_purchase_tooltip.PostStateMachineEvent("show");
		}

		public void Available_purchase_tooltip_Static() {
			_available_purchase_tooltip.PostStateMachineEvent("static");
		}

		public void Available_purchase_tooltip_Hide() {
			_available_purchase_tooltip.PostStateMachineEvent("hide");
		}

		public void Btn_buy_UpBtnBuy() {
			_btn_buy.PostStateMachineEvent("up_btn_buy");
		}

		public void Btn_buy_DownBtnBuy() {
			_btn_buy.PostStateMachineEvent("down_btn_buy");
		}

		public void Btn_buy_DefaultBtnBuy() {
			_btn_buy.PostStateMachineEvent("default_btn_buy");
		}

		public void Btn_latter_UpBtnLatter() {
			_btn_latter.PostStateMachineEvent("up_btn_latter");
		}

		public void Btn_latter_DownBtnLatter() {
			_btn_latter.PostStateMachineEvent("down_btn_latter");
		}

		public void Btn_latter_DefaultBtnLatter() {
			_btn_latter.PostStateMachineEvent("default_btn_latter");
		}

		public void BetIndicator_Default() {
			_betIndicator.PostStateMachineEvent("default");
		}

		public void BetIndicator_Show() {
			_betIndicator.PostStateMachineEvent("show");
		}

		public void BetIndicator_Static() {
			_betIndicator.PostStateMachineEvent("static");
		}

		public void BetIndicator_Hide() {
			_betIndicator.PostStateMachineEvent("hide");
		}

		public void Progress_shine_Default() {
			_progress_shine.PostStateMachineEvent("default");
		}

		public void Progress_shine_Shine() {
			_progress_shine.PostStateMachineEvent("shine");
		}

		public void Progress_coin_Default() {
			_progress_coin.PostStateMachineEvent("default");
		}

		public void Progress_coin_Shine() {
			_progress_coin.PostStateMachineEvent("shine");
		}

		public void Bg_widget_WidgetIdle() {
			_bg_widget.PostStateMachineEvent("widget_idle");
		}

		public void Bg_widget_WidgetPurchase() {
			_bg_widget.PostStateMachineEvent("widget_purchase");
		}

		public void Widget_bg_Default() {
			_widget_bg.PostStateMachineEvent("default");
		}

		public void Widget_bg_IdleLoopOFF() {
			_widget_bg.PostStateMachineEvent("idle_loop_OFF");
		}

		public void Widget_bg_IdleLoopON() {
			_widget_bg.PostStateMachineEvent("idle_loop_ON");
		}

		public void Widget_bg_IdleShopOFF() {
			_widget_bg.PostStateMachineEvent("idle_shop_OFF");
		}

		public void Widget_bg_IdleShopON() {
			_widget_bg.PostStateMachineEvent("idle_shop_ON");
		}

		public void Widget_bg_SwitchToShopOFF() {
			_widget_bg.PostStateMachineEvent("switch_to_shop_OFF");
		}

		public void Widget_bg_SwitchToShopON() {
			_widget_bg.PostStateMachineEvent("switch_to_shop_ON");
		}

		public void Widget_bg_IdleLoopOFFRepeat() {
			_widget_bg.PostStateMachineEvent("idle_loop_OFF_repeat");
		}

		public void Widget_bg_IdleLoopONRepeat() {
			_widget_bg.PostStateMachineEvent("idle_loop_ON_repeat");
		}

		public void Widget_bg_IdleShopOFFRepeat() {
			_widget_bg.PostStateMachineEvent("idle_shop_OFF_repeat");
		}

		public void Widget_bg_IdleShopONRepeat() {
			_widget_bg.PostStateMachineEvent("idle_shop_ON_repeat");
		}

		public void Widget_bg_SwitchToShopOFFRepeat() {
			_widget_bg.PostStateMachineEvent("switch_to_shop_OFF_repeat");
		}

		public void Widget_bg_SwitchToShopONRepeat() {
			_widget_bg.PostStateMachineEvent("switch_to_shop_ON_repeat");
		}

		public void Splash_SplashStatic() {
			_splash.PostStateMachineEvent("splash_static");
		}

		public void Splash_SplashAnim() {
			_splash.PostStateMachineEvent("splash_anim");
		}

		#endregion

		/// <summary>
		/// Lookups run parent before child, because each search is made inside a node found by an
		/// earlier line, for example the buy button inside the purchase tooltip. The id "coin" is
		/// looked up twice, once under widget_bg and once under widget_center, and the two results
		/// go to different fields.
		/// </summary>
		protected override void InitializeComponents() {
			_nordaTraWidget = _sceneObject.FindById<ControlNode>("NordaTraWidget");
			_btn_widget = _nordaTraWidget.FindById<WidgetNode>("btn_widget");
			_ftue_tooltip = _btn_widget.FindById<ControlNode>("ftue_tooltip");
			_available_purchase_tooltip = _btn_widget.FindById<WidgetNode>("available_purchase_tooltip");
			_betIndicator = _btn_widget.FindById<ControlNode>("BetIndicator");
			_bg_widget = _btn_widget.FindById<ControlNode>("bg_widget");
			_txt_average_bet = _btn_widget.FindById<BitmapTextNode>("txt_average_bet");
			_splash = _btn_widget.FindById<ControlNode>("splash");
			_icon_watermark_fly_target = _btn_widget.FindById<ContainerNode>("icon_watermark_fly_target");
			_btn_buy = _available_purchase_tooltip.FindById<WidgetNode>("btn_buy");
			_btn_latter = _available_purchase_tooltip.FindById<WidgetNode>("btn_latter");
			_progressBarBetIndication = _betIndicator.FindById<ProgressBarNode>("ProgressBarBetIndication");
			_progress_coin = _betIndicator.FindById<ControlNode>("progress_coin");
			_widget_bg = _bg_widget.FindById<ControlNode>("widget_bg");
			_txt_balance = _splash.FindById<BitmapTextNode>("txt_balance");
			_progress_shine = _progressBarBetIndication.FindById<ControlNode>("progress_shine");
			_root = _widget_bg.FindById<ContainerNode>("root");
			_base = _widget_bg.FindById<TexturedMeshNode>("base");
			_widget_gold_frame = _widget_bg.FindById<TexturedMeshNode>("widget_gold_frame");
			_widget_shop = _widget_bg.FindById<TexturedMeshNode>("widget_shop");
			_slotof_base = _widget_bg.FindById<TexturedSkinnerNode>("slotof_base");
			_slotof_orange = _widget_bg.FindById<TexturedSkinnerNode>("slotof_orange");
			_slotof = _widget_bg.FindById<TexturedSkinnerNode>("slotof");
			_figz = _widget_bg.FindById<TexturedSkinnerNode>("figz");
			_avg_bet = _widget_bg.FindById<TexturedMeshNode>("avg_bet");
			_avg_be_screen = _widget_bg.FindById<TexturedMeshNode>("avg_be_screen");
			_coin_base = _widget_bg.FindById<TexturedMeshNode>("coin_base");
			_coin = _widget_bg.FindById<TexturedMeshNode>("coin");
			_coin_screen = _widget_bg.FindById<TexturedMeshNode>("coin_screen");
			_sale_ribbon2 = _widget_bg.FindById<TexturedMeshNode>("sale_ribbon2");
			// FindAllById returns every shine mesh with that id as a collection, separate from the
			// single numbered shine containers found under shines.
			_widget_bgshine_purple = _widget_bg.FindAllById<TexturedMeshNode>("shine_purple");
			_widget_bgshine_yellow = _widget_bg.FindAllById<TexturedMeshNode>("shine_yellow");
			_scale = _root.FindById<ContainerNode>("scale");
			_widget_center = _scale.FindById<ContainerNode>("widget_center");
			_shines = _scale.FindById<ContainerNode>("shines");
			_text = _widget_center.FindById<ContainerNode>("text");
			_widget_centercoin = _widget_center.FindById<ContainerNode>("coin");
			_shine_yellow1 = _shines.FindById<ContainerNode>("shine_yellow1");
			_shine_purple1 = _shines.FindById<ContainerNode>("shine_purple1");
			_shine_yellow2 = _shines.FindById<ContainerNode>("shine_yellow2");
			_shine_yellow3 = _shines.FindById<ContainerNode>("shine_yellow3");
			_shine_yellow4 = _shines.FindById<ContainerNode>("shine_yellow4");
			_shine_yellow5 = _shines.FindById<ContainerNode>("shine_yellow5");
			_shine_yellow6 = _shines.FindById<ContainerNode>("shine_yellow6");
			_shine_yellow7 = _shines.FindById<ContainerNode>("shine_yellow7");
			_shine_yellow8 = _shines.FindById<ContainerNode>("shine_yellow8");
			_shine_yellow9 = _shines.FindById<ContainerNode>("shine_yellow9");
			_shine_purple2 = _shines.FindById<ContainerNode>("shine_purple2");
			_shine_purple3 = _shines.FindById<ContainerNode>("shine_purple3");
			_shine_purple4 = _shines.FindById<ContainerNode>("shine_purple4");
			_shine_purple5 = _shines.FindById<ContainerNode>("shine_purple5");
			_shine_purple6 = _shines.FindById<ContainerNode>("shine_purple6");
			_dn = _text.FindById<ContainerNode>("dn");
			_up = _text.FindById<ContainerNode>("up");
			// The base initialization runs only after every field has been assigned.
			base.InitializeComponents();
		}

		#endregion
	}
}
