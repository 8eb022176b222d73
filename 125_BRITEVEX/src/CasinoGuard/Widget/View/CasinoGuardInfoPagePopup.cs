/*
 * Drives an info popup with three pages, a page-indicator dot per page, left/right arrows and a
 * notifications on/off toggle, all by posting named state-machine events to scene nodes that
 * InitializeComponents looks up by id. Callers move between pages by passing the same zero-based
 * index to SetActiveContent and SetActiveDot, and GetPagesAmount gives the upper bound. The toggle
 * starts empty and disabled, and Show sets its first real state. The touch handler turns a release
 * on the toggle into the ToggleClicked event. CasinoGuardTooltipWrapper runs show-then-hide
 * tooltip animations one at a time by keeping the completion source of the latest run.
 */
using System;
using SF.Common.UI;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using BRITEVEX.CasinoGuard.Utils.InfoPagePresenter;
using SF.Common.Utils;
using Monosyne.Ext;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.CasinoGuard.Widget.View {
	[SceneResource("CasinoGuard/Popups/InfoPage/sceneInfoPage@.object")]
	public class CasinoGuardInfoPagePopup : PopupV3<Unit>, ICasinoGuardInfoPagePopup, ICasinoGuardToggleView {

		/// <summary>
		/// The body already uses _btnClose and _notifications, so InitializeComponents must have
		/// filled those fields before this code runs. The touch subscription made here is removed
		/// in Dispose.
		/// </summary>
		public CasinoGuardInfoPagePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager) {
			this.HandleCloseButton(_btnClose);

			_notifications.TouchEvent += HandleToggleTouch;
            // The three arrays are parallel and indexed by page number: element 1 of each shows
            // page 1 or switches its dot. They must keep the same length, because GetPagesAmount
            // counts only _pageActions while SetActiveDot indexes the dot arrays with the same
            // value.
            _dotOnActions = new Action[] { Dot_0_On, Dot_1_On, Dot_2_On };
            _dotOffActions = new Action[] { Dot_0_Off, Dot_1_Off, Dot_2_Off };
            _pageActions = new Action[] { Pages_Page0, Pages_Page1, Pages_Page2 };

			// The toggle has no on/off state and ignores input until Show posts one and clears
			// Disabled.
			this.Notifications_Empty();
			this._notifications.Disabled = true;
		}

		/// <summary>
		/// Only the release (UpEvent) raises ToggleClicked, and that event is then accepted. Other
		/// touch phases pass through untouched.
		/// </summary>
		private void HandleToggleTouch(WidgetNode node, AbstractTouchEvent e) {
			if (e is UpEvent) {
				ToggleClicked.Invoke();
				e.Accept();
			}
		}

		public ButtonNode BackButton {
			get { return _btnArrowLeft; }
		}

		public ButtonNode NextButton {
			get { return _btnArrowRight; }
		}

		/// <summary>
		/// This count comes from the page array, so it is 3 here and stays in step if pages are
		/// added there.
		/// </summary>
		public int GetPagesAmount() {
			return _pageActions.Length;
		}

		/// <summary>
		/// The arrows have two states: "dis" turns an arrow off, and "up" turns it back into its
		/// normal state.
		/// </summary>
		public void DisableLeftArrow() {
			BtnArrowLeft_Dis();
		}

		public void DisableRightArrow() {
			BtnArrowRight_Dis();
		}

		public void EnableLeftArrow() {
			BtnArrowLeft_Up();
		}

		public void EnableRightArrow() {
			BtnArrowRight_Up();
		}

		/// <summary>
		/// Every dot is switched off first, then the one for the page is switched on. For example,
		/// currentPage 1 posts "off" to dots 0, 1 and 2, then "on" to dot 1. An index outside 0..2
		/// throws only after all dots are already off.
		/// </summary>
		public void SetActiveDot(int currentPage) {
			_dotOffActions.Each(dotAction => dotAction());
			_dotOnActions[currentPage]();
		}

		/// <summary>
		/// There is no bounds check, so the valid range is the same as for SetActiveDot: 0 up to
		/// GetPagesAmount() minus 1.
		/// </summary>
		public void SetActiveContent(int currentPage) {
			_pageActions[currentPage]();
		}

		/// <summary>
		/// Overridden empty, so the back button does nothing while this popup is open.
		/// </summary>
		protected override void OnBackButton() {
		}

		/// <summary>
		/// Base disposal runs first, then the toggle handler is removed, then Disposing is raised
		/// so listeners hear of it last.
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			_notifications.TouchEvent -= HandleToggleTouch;
			Disposing();
		}

		/// <summary>
		/// The plain "on"/"off" events set the toggle's starting state. Only after that is the
		/// toggle made touchable; the constructor left it disabled.
		/// </summary>
		public void Show(bool enabled)
		{
			if (enabled) {
				Notifications_On();	
			} else {
				Notifications_Off();	
			}

			this._notifications.Disabled = false;
		}

		/// <summary>
		/// These post the transition events "off_on" and "on_off", which go from the opposite
		/// state, unlike Show, which sets a state directly.
		/// </summary>
		public void SwitchToEnabled() {
			Notifications_OffOn();
		}

		public void SwitchToDisabled() {
			Notifications_OnOff();
		}

		public void InfoPage_Show() {
			_infoPage.PostStateMachineEvent("show");
		}

		public void InfoPage_Static() {
			_infoPage.PostStateMachineEvent("static");
		}

		public void InfoPage_Default() {
			_infoPage.PostStateMachineEvent("default");
		}

		public void Pages_Page0() {
			_pages.PostStateMachineEvent("page_0");
		}

		public void Pages_Page1() {
			_pages.PostStateMachineEvent("page_1");
		}

		public void Pages_Page2() {
			_pages.PostStateMachineEvent("page_2");
		}

		public void Dot_2_Off() {
			_dot_2.PostStateMachineEvent("off");
		}

		public void Dot_2_On() {
			_dot_2.PostStateMachineEvent("on");
		}

		public void Dot_1_Off() {
			_dot_1.PostStateMachineEvent("off");
		}

		public void Dot_1_On() {
			_dot_1.PostStateMachineEvent("on");
		}

		public void Dot_0_Off() {
			_dot_0.PostStateMachineEvent("off");
		}

		public void Dot_0_On() {
			_dot_0.PostStateMachineEvent("on");
		}

		public void BtnClose_NoSoundHover() {
			_btnClose.PostStateMachineEvent("noSoundHover");
		}

		public void BtnClose_YesSoundHover() {
			_btnClose.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnClose_Up() {
			_btnClose.PostStateMachineEvent("up");
		}

		public void BtnArrowLeft_NoSoundHover() {
			_btnArrowLeft.PostStateMachineEvent("noSoundHover");
		}

		public void BtnArrowLeft_YesSoundHover() {
			_btnArrowLeft.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnArrowLeft_Up() {
			_btnArrowLeft.PostStateMachineEvent("up");
		}

		public void BtnArrowLeft_Dis() {
			_btnArrowLeft.PostStateMachineEvent("dis");
		}

		public void BtnArrowRight_NoSoundHover() {
			_btnArrowRight.PostStateMachineEvent("noSoundHover");
		}

		public void BtnArrowRight_YesSoundHover() {
			_btnArrowRight.PostStateMachineEvent("yesSoundHover");
		}

		public void BtnArrowRight_Up() {
			_btnArrowRight.PostStateMachineEvent("up");
		}

		public void BtnArrowRight_Dis() {
			_btnArrowRight.PostStateMachineEvent("dis");
		}

		public void NotificationTooltip_EmptyTooltip() {
			_notificationTooltip.PostStateMachineEvent("emptyTooltip");
		}

		public void NotificationTooltip_StaticTooltip() {
			_notificationTooltip.PostStateMachineEvent("staticTooltip");
		}

		public void NotificationTooltip_ShowTooltip() {
			_notificationTooltip.PostStateMachineEvent("showTooltip");
		}

		public void NotificationTooltip_HideTooltip() {
			_notificationTooltip.PostStateMachineEvent("hideTooltip");
		}

		public void Notifications_On() {
			_notifications.PostStateMachineEvent("on");
		}

		public void Notifications_OnOff() {
			_notifications.PostStateMachineEvent("on_off");
		}

		public void Notifications_Off() {
			_notifications.PostStateMachineEvent("off");
		}

		public void Notifications_OffOn() {
			_notifications.PostStateMachineEvent("off_on");
		}

		public void Notifications_Empty() {
			_notifications.PostStateMachineEvent("empty");
		}

        /// <summary>
        /// The lookup order matters: _infoPage, _pages, _notificationTooltip and _notifications
        /// must be found before the searches run inside them. Page texts are searched under _pages,
        /// tooltip texts under the tooltip node, and toggle labels under _notifications. The base
        /// method is called last.
        /// </summary>
        protected override void InitializeComponents() {
            _infoPage = _sceneObject.FindById<ControlNode>("infoPage");
            _pages = _infoPage.FindById<ControlNode>("pages");
            _dot_2 = _infoPage.FindById<ControlNode>("dot_2");
            _dot_1 = _infoPage.FindById<ControlNode>("dot_1");
            _dot_0 = _infoPage.FindById<ControlNode>("dot_0");
            _txtHowPlay = _infoPage.FindById<BitmapTextNode>("txtHowPlay");
            _btnClose = _infoPage.FindById<ButtonNode>("btnClose");
            _btnArrowLeft = _infoPage.FindById<ButtonNode>("btnArrowLeft");
            _btnArrowRight = _infoPage.FindById<ButtonNode>("btnArrowRight");
            _notificationTooltip = _infoPage.FindById<ControlNode>("notificationTooltip");
            _notifications = _infoPage.FindById<WidgetNode>("notifications");
            _txtLucyStash = _pages.FindById<BitmapTextNode>("txtLucyStash");
            _txtBewareMole = _pages.FindById<BitmapTextNode>("txtBewareMole");
            _txtRaidAlerts = _pages.FindById<BitmapTextNode>("txtRaidAlerts");
            _txtWatchClock = _pages.FindById<BitmapTextNode>("txtWatchClock");
            _txtKeepBuddy = _pages.FindById<BitmapTextNode>("txtKeepBuddy");
            _txtWhileAway = _pages.FindById<BitmapTextNode>("txtWhileAway");
            _txtBuddyDuty = _pages.FindById<BitmapTextNode>("txtBuddyDuty");
            _txtFillPots = _pages.FindById<BitmapTextNode>("txtFillPots");
            _txtEarnHoney = _pages.FindById<BitmapTextNode>("txtEarnHoney");
            _txtPrizesYours = _pages.FindById<MultilineBitmapTextNode>("txtPrizesYours");
            _txtRaidStash = _pages.FindById<MultilineBitmapTextNode>("txtRaidStash");
            _txtNotified = _pages.FindById<MultilineBitmapTextNode>("txtNotified");
            _txtLucyReturn = _pages.FindById<MultilineBitmapTextNode>("txtLucyReturn");
            _txtMinBet = _pages.FindById<MultilineBitmapTextNode>("txtMinBet");
            _txtMoleStrike = _pages.FindById<MultilineBitmapTextNode>("txtMoleStrike");
            _txtGuardStash = _pages.FindById<MultilineBitmapTextNode>("txtGuardStash");
            _txtPotEnable = _pages.FindById<MultilineBitmapTextNode>("txtPotEnable");
            _txtBuyBooster = _pages.FindById<MultilineBitmapTextNode>("txtBuyBooster");
            _txtSpin = _pages.FindById<BitmapTextNode>("txtSpin");
            _txtMessage = _notificationTooltip.FindById<MultilineBitmapTextNode>("txtMessage");
            _txtImportant = _notificationTooltip.FindById<BitmapTextNode>("txtImportant");
            _txtOn = _notifications.FindById<BitmapTextNode>("txtOn");
            _txtOff = _notifications.FindById<BitmapTextNode>("txtOff");
            base.InitializeComponents();
        }
		public BitmapTextNode _txtHowPlay;
		public ButtonNode _btnClose;
		public ButtonNode _btnArrowLeft;
		public ButtonNode _btnArrowRight;
		public ControlNode _notificationTooltip;
		public WidgetNode _notifications;
		public BitmapTextNode _txtLucyStash;
		public BitmapTextNode _txtBewareMole;
		public BitmapTextNode _txtRaidAlerts;
		public BitmapTextNode _txtWatchClock;
		public BitmapTextNode _txtKeepBuddy;
		public BitmapTextNode _txtWhileAway;
		public BitmapTextNode _txtBuddyDuty;
		public BitmapTextNode _txtFillPots;
		public BitmapTextNode _txtEarnHoney;
		public MultilineBitmapTextNode _txtPrizesYours;
		public MultilineBitmapTextNode _txtRaidStash;
		public MultilineBitmapTextNode _txtNotified;
		public MultilineBitmapTextNode _txtLucyReturn;
		public MultilineBitmapTextNode _txtMinBet;
		public MultilineBitmapTextNode _txtMoleStrike;
		public MultilineBitmapTextNode _txtGuardStash;
		public MultilineBitmapTextNode _txtPotEnable;
		public MultilineBitmapTextNode _txtBuyBooster;
		public BitmapTextNode _txtSpin;
		public MultilineBitmapTextNode _txtMessage;
		public BitmapTextNode _txtImportant;
		public BitmapTextNode _txtOn;
		public BitmapTextNode _txtOff;

		public ControlNode _infoPage;
		public ControlNode _pages;
		public ControlNode _dot_2;
		public ControlNode _dot_1;
		public ControlNode _dot_0;
		
		/// <summary>
		/// Empty default handlers let both events be invoked without a null check, even when nobody
		/// has subscribed.
		/// </summary>
		public event Action ToggleClicked = () => { };
		public event Action Disposing = () => { };

        readonly Action[] _dotOnActions;
        readonly Action[] _dotOffActions;
        readonly Action[] _pageActions;
	}


	
	/// <summary>
	/// Wraps a tooltip node and its message text. Each AnimateTooltip call waits for the previous
	/// animation to finish before it shows its own text and then hides it.
	/// </summary>
	public class CasinoGuardTooltipWrapper {
	    static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("CasinoGuardTooltipWrapper");
	    
	    private readonly ControlNode _tooltip;
		private readonly MultilineBitmapTextNode _txtNotification;

		/// <summary>
		/// Holds the completion of the most recent animation. The constructor creates it already
		/// completed, so the first AnimateTooltip call does not wait.
		/// </summary>
		private TaskCompletionSource<Unit> _showingTcs;
		
		public CasinoGuardTooltipWrapper(ControlNode tooltip, MultilineBitmapTextNode txtNotification) {
			_tooltip = tooltip;
			_txtNotification = txtNotification;
			_showingTcs = new TaskCompletionSource<Unit>();
			_showingTcs.TrySetResult(Unit.Nothing);
		}
		
		/// <summary>
		/// The wait is a loop because _showingTcs can be replaced by another call's animation while
		/// this call is awaiting. The check repeats until the current source has completed.
		/// Cancellation is caught and only logged, so callers see the task finish normally.
		/// </summary>
		public async Task AnimateTooltip(string text, System.Threading.CancellationToken token) {
		    try {
		        Log.Info("CasinoGuard Widget Notifications: wait for previous animation finished");
		        while (!_showingTcs.Task.IsCompleted) {
		            await _showingTcs.Task;
		        }
		        // A call cancelled while it was waiting stops here and never touches the tooltip.
		        token.ThrowIfCancellationRequested();
		        
		        Log.Info("CasinoGuard Widget Notifications: start tooltip animation " + text);
		        await AnimateTooltipInternal(text, token);
		    } catch (OperationCanceledException) {
		        Log.Info("Widget tooltip animation cancelled");
		    }
		}

		/// <summary>
		/// The new source is stored before anything is awaited, so later calls queue behind this
		/// animation. The token registration completes it on cancellation. Without that, a
		/// cancelled run would throw before the final TrySetResult and leave later callers waiting
		/// forever.
		/// </summary>
		private async Task AnimateTooltipInternal(string text, System.Threading.CancellationToken token) {
		    var tcs = new TaskCompletionSource<Unit>();
		    _showingTcs = tcs;
		    token.Register(() => tcs.TrySetResult(Unit.Nothing));

            await ShowTooltip(text, token);
            await HideTooltip(token);

            tcs.TrySetResult(Unit.Nothing);
		}

		/// <summary>
		/// The text is set before "showTooltip" is posted, so the tooltip appears with the new
		/// message. Cancellation is checked again after the event completes.
		/// </summary>
		private async Task ShowTooltip(string text, System.Threading.CancellationToken token) {
		    token.ThrowIfCancellationRequested();
		    _txtNotification.TextRenderer.Text = text;
            await _tooltip.PostStateMachineEventAsync("showTooltip", token);
            token.ThrowIfCancellationRequested();
		}

		/// <summary>
		/// "hideTooltip" is awaited to completion, then "emptyTooltip" is posted without waiting,
		/// to reset the tooltip for the next message.
		/// </summary>
		private async Task HideTooltip(System.Threading.CancellationToken token) {
		    token.ThrowIfCancellationRequested();
		    await _tooltip.PostStateMachineEventAsync("hideTooltip", token);
			_tooltip.PostStateMachineEvent("emptyTooltip");
		    token.ThrowIfCancellationRequested();
		}
	}
}
