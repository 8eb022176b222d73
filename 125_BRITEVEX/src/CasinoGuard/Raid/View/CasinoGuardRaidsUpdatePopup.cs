/*
 * Popup view for the raid-updates screen, built from a scene resource whose node tree
 * InitializeComponents resolves by id into the public node fields. Presenters drive it through the
 * interfaces it implements: text setters, state methods that post named events to the nodes' state
 * machines, and the icon containers. It raises StartRecount when the prize node emits
 * CountStarted, StartAutoCloseTimer when shown, and Disposing after disposal. AutoClosePopup plays
 * the hide animation and then closes, unless disposal cancels it first.
 */
using System;
using System.Threading;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter;
using BRITEVEX.CasinoGuard.Utils.CountdownPresenter;

namespace BRITEVEX.CasinoGuard.Raid.View
{
	[SceneResource("CasinoGuard/Popups/Updates/sceneGuardUpdates@.object", ScreenConstructor.BaseScreen, SceneVersion.V2)]
	public class CasinoGuardRaidsUpdatePopup : PopupV3<Unit>, ICasinoGuardTimerView, ICasinoGuardRaidUpdatesView, ICasinoGuardCoinsRecountView, ICasinoGuardAutoCloseablePopup
	{
		/// <summary>
		/// Initial text of the timer node, kept as the template each SetTimerText call formats
		/// into, since the node's text is overwritten on the first update.
		/// </summary>
		private readonly string _timeTemplate;
		/// <summary>
		/// Cancelled on dispose, so an AutoClosePopup still waiting on its hide animation does not
		/// close a disposed popup.
		/// </summary>
		private readonly CancellationTokenSource _disposeTokenSource;

		public ControlNode _guardUpdates;
		public BitmapTextNode _txtLucyReturns;
		public BitmapTextNode _txtTimer;
		public BitmapTextNode _txtCurrentStash;
		public BitmapTextNode _txtWhileAway;
		public ControlNode _results;
		public BitmapTextNode _txtSpinEarn;
		public ButtonNode _btnClose;
		public ControlNode _prize;
		public BitmapTextNode _txtNoHoney;
		public LinearLayoutGroupNode _saved;
		public LinearLayoutGroupNode _stolen;
		public ControlNode _rewardType;
		public ControlNode _leftRewardType;
		public ControlNode _smoke;
		public LinearLayoutGroupNode _andSavedText;
		public LinearLayoutGroupNode _notEnough;
		public BitmapTextNode _txtCoinsPrize;
		public ContainerNode _skusPlace;
		public BitmapTextNode _txtCoinsLeft;
		public ContainerNode _leftSkusPlace;
		public BitmapTextNode _savedtxtPotsNumber;
		public BitmapTextNode _stolentxtPotsNumber;
		public LinearLayoutGroupNode _savedbuddyUsed;
		public LinearLayoutGroupNode _stolenbuddyUsed;
		public BitmapTextNode _txtSaved;
		public BitmapTextNode _txtNoEnough;
		public BitmapTextNode _savedbuddyUsedtxtBuddyUsed;
		public BitmapTextNode _stolenbuddyUsedtxtBuddyUsed;
		
		/// <summary>
		/// Each event starts with an empty handler, so raising it needs no null check even with no
		/// subscribers.
		/// </summary>
		public event Action Disposing = () => { };
		public event Action StartRecount = () => { };
		public event Action StartAutoCloseTimer = () => { };

		public CasinoGuardRaidsUpdatePopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// Reads _txtTimer and _prize, so InitializeComponents must already have assigned those
			// fields when this constructor body runs.
			_timeTemplate = _txtTimer.TextRenderer.Text;
			_disposeTokenSource = new CancellationTokenSource();
			// When the prize node's state machine emits CountStarted, StartRecount is raised,
			// linking the scene animation to the coin recount.
			_prize.EventFilters.Add(new EventFilterByEventName("CountStarted", () => StartRecount()));
			HandleCloseButton(_btnClose);
		}

		public ContainerNode WasIconContainer => _skusPlace;
		public ContainerNode CurrentIconContainer => _leftSkusPlace;
		public Game GameContainer => _sceneObject.Game;

		public void SetTimerText(TimeSpan timeLeft)
		{
			_txtTimer.TextRenderer.Text = CasinoGuardViewExtensions.GetTimerText(timeLeft, _timeTemplate);
		}

		/// <summary>
		/// The auto-close timer is requested only once the popup is actually shown, not when it is
		/// created.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();
			StartAutoCloseTimer();
		}

		/// <summary>
		/// Overridden with an empty body, so this hook does nothing when the back button is
		/// pressed.
		/// </summary>
		protected override void OnBackButton()
		{
		}

		/// <summary>
		/// Cancellation runs only for managed disposal, after the base class has disposed.
		/// Disposing is raised last, after any pending auto-close has been cancelled.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (!disposing)
				return;
			_disposeTokenSource.Cancel();
			_disposeTokenSource.Dispose();
			Disposing();
		}

		/// <summary>
		/// Each protection outcome sets two state machines: results picks the saved or stolen
		/// message and prize picks the full or left-over layout; the fully protected case posts
		/// savedStash and fullPrize.
		/// </summary>
		public void SavedAllState()
		{
			Results_SavedStash();
			Prize_FullPrize();
		}

		public void SavedSomeState()
		{
			Results_StolenPart();
			Prize_LeftPrize();
		}

		public void SavedNoneState()
		{
			Results_StolenStash();
			Prize_LeftPrize();
		}

		/// <summary>
		/// Both the saved and stolen groups get the same count, so whichever group the results
		/// state shows displays it.
		/// </summary>
		public void SetJarsCount(int count)
		{
			_savedtxtPotsNumber.TextRenderer.Text = count.ToString();
			_stolentxtPotsNumber.TextRenderer.Text = count.ToString();
		}

		public void SetWasCoinsAmount(string coins)
		{
			_txtCoinsPrize.TextRenderer.Text = coins;
		}

		public void SetCoinsAmount(double coins)
		{
			_txtCoinsLeft.TextRenderer.Text = CasinoGuardViewExtensions.GetCoinsText(coins);
		}

		public void SetPreviousWithSkus()
		{
			RewardType_CoinsAndSKUs();
		}

		public void SetPreviousWithOnlyCoins()
		{
			RewardType_Coins();
		}

		public void SetCurrentRewardsOnlyCoins()
		{
			LeftRewardType_Coins();
		}

		public void SetCurrentRewardsWithSkus()
		{
			LeftRewardType_CoinsAndSKUs();
		}
		
		/// <summary>
		/// The token is captured before awaiting because the source is disposed along with the
		/// popup; if cancellation was requested by the time the hide event finishes, DoClose is
		/// skipped.
		/// </summary>
		public async void AutoClosePopup()
		{
			var disposeToken = _disposeTokenSource.Token;
			await _guardUpdates.PostStateMachineEventAsync("hide", disposeToken);
			if (disposeToken.IsCancellationRequested)
				return;
			DoClose(Unit.Nothing);
		}
		
		/// <summary>
		/// Each wrapper posts one named event to one node's state machine, and the name must match
		/// an event defined in the scene.
		/// </summary>
		public void GuardUpdates_Show()
		{
			_guardUpdates.PostStateMachineEvent("show");
		}

		public void GuardUpdates_Static()
		{
			_guardUpdates.PostStateMachineEvent("static");
		}

		public void GuardUpdates_Hide()
		{
			_guardUpdates.PostStateMachineEvent("hide");
		}

		public void GuardUpdates_Default()
		{
			_guardUpdates.PostStateMachineEvent("default");
		}

		public void Results_StolenStash()
		{
			_results.PostStateMachineEvent("stolenStash");
		}

		public void Results_SavedStash()
		{
			_results.PostStateMachineEvent("savedStash");
		}

		public void Results_StolenPart()
		{
			_results.PostStateMachineEvent("stolenPart");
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

		public void Prize_FullPrize()
		{
			_prize.PostStateMachineEvent("fullPrize");
		}

		public void Prize_LeftPrize()
		{
			_prize.PostStateMachineEvent("leftPrize");
		}

		public void RewardType_Coins()
		{
			_rewardType.PostStateMachineEvent("coins");
		}

		public void RewardType_CoinsAndSKUs()
		{
			_rewardType.PostStateMachineEvent("coinsAndSKUs");
		}

		public void LeftRewardType_Coins()
		{
			_leftRewardType.PostStateMachineEvent("coins");
		}

		public void LeftRewardType_CoinsAndSKUs()
		{
			_leftRewardType.PostStateMachineEvent("coinsAndSKUs");
		}

		public void Smoke_EmptySmoke()
		{
			_smoke.PostStateMachineEvent("emptySmoke");
		}

		public void Smoke_ShowSmoke()
		{
			_smoke.PostStateMachineEvent("showSmoke");
		}

		/// <summary>
		/// Lookups are nested, so each parent must be found before its children, for example
		/// _results before _saved and _saved before _savedtxtPotsNumber. The saved and stolen
		/// groups hold children with identical ids, so each is searched from its own parent. The
		/// base call comes last, after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_guardUpdates = _sceneObject.FindById<ControlNode>("guardUpdates");
			_txtLucyReturns = _guardUpdates.FindById<BitmapTextNode>("txtLucyReturns");
			_txtTimer = _guardUpdates.FindById<BitmapTextNode>("txtTimer");
			_txtCurrentStash = _guardUpdates.FindById<BitmapTextNode>("txtCurrentStash");
			_txtWhileAway = _guardUpdates.FindById<BitmapTextNode>("txtWhileAway");
			_results = _guardUpdates.FindById<ControlNode>("results");
			_txtSpinEarn = _guardUpdates.FindById<BitmapTextNode>("txtSpinEarn");
			_btnClose = _guardUpdates.FindById<ButtonNode>("btnClose");
			_prize = _guardUpdates.FindById<ControlNode>("prize");
			_txtNoHoney = _results.FindById<BitmapTextNode>("txtNoHoney");
			_saved = _results.FindById<LinearLayoutGroupNode>("saved");
			_stolen = _results.FindById<LinearLayoutGroupNode>("stolen");
			_rewardType = _prize.FindById<ControlNode>("rewardType");
			_leftRewardType = _prize.FindById<ControlNode>("leftRewardType");
			_smoke = _prize.FindById<ControlNode>("smoke");
			_andSavedText = _saved.FindById<LinearLayoutGroupNode>("andSavedText");
			_notEnough = _stolen.FindById<LinearLayoutGroupNode>("notEnough");
			_txtCoinsPrize = _rewardType.FindById<BitmapTextNode>("txtCoinsPrize");
			_skusPlace = _rewardType.FindById<ContainerNode>("skusPlace");
			_txtCoinsLeft = _leftRewardType.FindById<BitmapTextNode>("txtCoinsLeft");
			_leftSkusPlace = _leftRewardType.FindById<ContainerNode>("leftSkusPlace");
			_savedtxtPotsNumber = _saved.FindById<BitmapTextNode>("txtPotsNumber");
			_stolentxtPotsNumber = _stolen.FindById<BitmapTextNode>("txtPotsNumber");
			_savedbuddyUsed = _saved.FindById<LinearLayoutGroupNode>("buddyUsed");
			_stolenbuddyUsed = _stolen.FindById<LinearLayoutGroupNode>("buddyUsed");
			_txtSaved = _andSavedText.FindById<BitmapTextNode>("txtSaved");
			_txtNoEnough = _notEnough.FindById<BitmapTextNode>("txtNoEnough");
			_savedbuddyUsedtxtBuddyUsed = _savedbuddyUsed.FindById<BitmapTextNode>("txtBuddyUsed");
			_stolenbuddyUsedtxtBuddyUsed = _stolenbuddyUsed.FindById<BitmapTextNode>("txtBuddyUsed");
			base.InitializeComponents();
		}
	}
}
