/*
 * Drives the on-screen jackpot panel with its three tiers: index 0 is minor, 1 is major, 2 is
 * grand. Every visual change is a named event posted to a scene node's state machine. The nodes
 * are looked up by id in InitializeComponents. Clicks toggle the panel between shown and minimized
 * by swapping which button handler is attached, and the _isMinimized flag follows that swap. While
 * minimized, winner announcements are skipped.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.AdventuresJackpot.View.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.TextResources;

namespace BRITEVEX.AdventuresJackpot.View.Machine
{
	/// <summary>
	/// Adventures jackpot panel
	/// </summary>

	[SceneResource("Adventures/JackpotPanel/sceneJackpotPanel@.object",
		ScreenConstructor.NonInteractive, SceneVersion.v1)]
	public class AdventuresJackpotPanel : UIControlV3, IAdventuresJackpotPanel, IPresenterView
	{
		/// <summary>
		/// These event names must match the state names defined in the scene. Only the major and
		/// grand tiers use the lock variant.
		/// </summary>
		private const string WinnerStateName = "winner";
		private const string WinnerLockStateName = "winnerLock";
		private readonly ITranslator _translator;
		/// <summary>
		/// Set to true only by OnMinimize and back to false only by OnMaximize; ShowWinner reads it
		/// to drop announcements while the panel is hidden.
		/// </summary>
		private bool _isMinimized;

		#region SceneElements

		/// <summary>
		/// Filled by InitializeComponents from the scene's node ids; the constructor and every
		/// method below rely on them being set.
		/// </summary>
		public ControlNode _showBtn;
		public ControlNode _panelJackpot;
		public ControlNode _sounds;
		public ButtonNode _btnJackpot;
		public ContainerNode _btnBig;
		public ButtonNode _btnPanel;
		public ControlNode _baseMinor;
		public ControlNode _amountMinor;
		public ControlNode _betAnimationMinor;
		public ControlNode _winnerAnimationMinor;
		public ControlNode _baseMajor;
		public ControlNode _amountMajor;
		public ControlNode _betAnimationMajor;
		public ControlNode _winnerAnimationMajor;
		public ControlNode _lockMajor;
		public ControlNode _baseGrand;
		public ControlNode _amountGrand;
		public ControlNode _betAnimationGrand;
		public ControlNode _winnerAnimationGrand;
		public ControlNode _lockGrand;

		public ButtonNode _btnBigbtnJackpot;
		public BitmapTextNode _amountTxtMinor;
		public BitmapTextNode _txtNameMinor;
		public BitmapTextNode _txtWinnerMinor;
		public BitmapTextNode _amountTxtMajor;
		public BitmapTextNode _txtNameMajor;
		public BitmapTextNode _txtWinnerMajor;
		public BitmapTextNode _amountTxtGrand;
		public BitmapTextNode _txtNameGrand;
		public BitmapTextNode _txtWinnerGrand;

		#endregion

		/// <summary>
		/// Starts with an empty handler, so invoking it works with no subscribers; it fires at the
		/// start of a disposing Dispose call.
		/// </summary>
		public event System.Action Disposing = () => { };

		public AdventuresJackpotPanel(
			ContainerNode rootNode,
			IHierarchicContentManager contentManager,
			ITranslator translator)
			: base(rootNode, contentManager)
		{
			_translator = translator;
			// Attaching only OnMinimize here means the panel starts in the shown state, matching
			// _isMinimized being false.
			_btnPanel.Clicked += OnMinimize;
			InitTranslatableTexts();
		}

		private void InitTranslatableTexts()
		{
			// All three tiers get the same translated label; only the winner name differs per
			// tier.
			_txtWinnerMinor.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_JackpotPanel_WinnerField);
			_txtWinnerMajor.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_JackpotPanel_WinnerField);
			_txtWinnerGrand.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_JackpotPanel_WinnerField);
		}

		/// <summary>
		/// Removes its own handler first and attaches OnMaximize to the big button. At any time
		/// only one of the two toggle handlers is attached, so a second click on the hidden panel
		/// button can't minimize twice.
		/// </summary>
		private void OnMinimize()
		{
			_btnPanel.Clicked -= OnMinimize;

			PanelJackpot_ShowFadeOutPanel();
			ShowBtn_ShowFadeInBtn();

			_btnBigbtnJackpot.Clicked += OnMaximize;

			Sounds_FadeOutPanel();

			_isMinimized = true;
		}

		/// <summary>
		/// Mirror of OnMinimize: detaches itself, restores the panel, re-arms the minimize button
		/// and resets the flag.
		/// </summary>
		private void OnMaximize()
		{
			_btnBigbtnJackpot.Clicked -= OnMaximize;

			PanelJackpot_ShowFadeInPanel();
			ShowBtn_ShowFadeOutBtn();

			_btnPanel.Clicked += OnMinimize;

			Sounds_FadeInPanel();

			_isMinimized = false;
		}

		public void ShowPanelFadeIn()
		{
			PanelJackpot_ShowFadeInPanel();
		}

		public void ShowPanelStatic()
		{
			PanelJackpot_ShowStaticPanel();
		}

		/// <summary>
		/// Only hides the minimize button; its Clicked handler stays attached.
		/// </summary>
		public void SetMinimizeButtonVisibility(bool isVisible)
		{
			_btnPanel.Hidden = !isVisible;
		}

		/// <summary>
		/// Sets the tier's name text and returns the task of its winner animation. For example,
		/// index 1 with isLocked true posts "winnerLock" to the major winner node, and index 0
		/// ignores isLocked and always posts "winner".
		/// </summary>
		public Task ShowWinner(string winnerName, int index, bool isLocked)
		{
			// While minimized, nothing is written or animated, and the name is not kept for later
			// display.
			if (_isMinimized)
			{
				return Task.CompletedTask;
			}

			// Indices other than 0, 1 or 2 fall through and return a completed task without
			// changing anything.
			switch (index)
			{
				case 0:
					_txtNameMinor.TextRenderer.Text = winnerName;
					return _winnerAnimationMinor.PostStateMachineEventAsync(WinnerStateName);
				case 1:
					_txtNameMajor.TextRenderer.Text = winnerName;
					return _winnerAnimationMajor.PostStateMachineEventAsync(isLocked ? WinnerLockStateName : WinnerStateName);
				case 2:
					_txtNameGrand.TextRenderer.Text = winnerName;
					return _winnerAnimationGrand.PostStateMachineEventAsync(isLocked ? WinnerLockStateName : WinnerStateName);
			}

			return Task.CompletedTask;
		}

		/// <summary>
		/// Writes the amount text to the matching tier; an index outside 0 to 2 is ignored.
		/// </summary>
		public void SetJackpotValue(string amountText, int index)
		{
			switch (index)
			{
				case 0:
					_amountTxtMinor.TextLineRenderer.Text = amountText;
					break;
				case 1:
					_amountTxtMajor.TextLineRenderer.Text = amountText;
					break;
				case 2:
					_amountTxtGrand.TextLineRenderer.Text = amountText;
					break;
			}
		}

		/// <summary>
		/// Posting HideBet before ShowBet resets the bet animation, so each call replays it from
		/// the start even if it was still showing.
		/// </summary>
		public void ShowMinorBetIncreaseAnimation()
		{
			BetAnimationMinor_HideBet();
			BetAnimationMinor_ShowBet();
		}

		public void ShowMajorBetIncreaseAnimation()
		{
			BetAnimationMajor_HideBet();
			BetAnimationMajor_ShowBet();
		}

		public void ShowGrandBetIncreaseAnimation()
		{
			BetAnimationGrand_HideBet();
			BetAnimationGrand_ShowBet();
		}

		/// <summary>
		/// Lock and unlock post lockOff or lockOn to the tier's lock node; the minor tier has no
		/// lock node.
		/// </summary>
		public void UnLockGrandJackpot()
		{
			LockGrand_LockOff();
		}

		public void UnlockMajorJackpot()
		{
			LockMajor_LockOff();
		}

		public void LockGrandJackpot()
		{
			LockGrand_LockOn();
		}

		public void LockMajorJackpot()
		{
			LockMajor_LockOn();
		}

		/// <summary>
		/// The Disposing event and handler removal happen only on an explicit dispose; the
		/// finalizer path goes straight to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposing)
			{
				base.Dispose(false);
				return;
			}

			// Subscribers are notified before the buttons are detached and before the base class
			// tears down the scene.
			Disposing?.Invoke();

			// Removing a handler that isn't attached has no effect, so both toggles can be removed
			// whichever state the panel is in.
			_btnPanel.Clicked -= OnMinimize;
			_btnBigbtnJackpot.Clicked -= OnMaximize;
			
			base.Dispose(true);
		}

		#region StateMachines

		/// <summary>
		/// The strings posted below are state machine event names from the scene, and their exact
		/// case must be kept: for example "showFadeInPanel" and "ShowFadeOutPanel" differ in their
		/// first letter.
		/// </summary>
		public void ShowBtn_Default()
		{
			_showBtn.PostStateMachineEvent("default");
		}

		public void ShowBtn_StaticBtn()
		{
			_showBtn.PostStateMachineEvent("staticBtn");
		}

		public void ShowBtn_ShowFadeOutBtn()
		{
			_showBtn.PostStateMachineEvent("ShowFadeOutBtn");
		}

		public void ShowBtn_ShowFadeInBtn()
		{
			_showBtn.PostStateMachineEvent("ShowFadeInBtn");
		}

		public void BtnJackpot_Up()
		{
			_btnJackpot.PostStateMachineEvent("up");
		}

		public void BtnBigbtnJackpot_Up()
		{
			_btnBigbtnJackpot.PostStateMachineEvent("up");
		}

		public void PanelJackpot_HidePanel()
		{
			_panelJackpot.PostStateMachineEvent("hidePanel");
		}

		public void PanelJackpot_ShowStaticPanel()
		{
			_panelJackpot.PostStateMachineEvent("showStaticPanel");
		}

		public void PanelJackpot_ShowFadeInPanel()
		{
			_panelJackpot.PostStateMachineEvent("showFadeInPanel");
		}

		public void PanelJackpot_ShowFadeOutPanel()
		{
			_panelJackpot.PostStateMachineEvent("ShowFadeOutPanel");
		}

		public void BtnPanel_Up()
		{
			_btnPanel.PostStateMachineEvent("up");
		}

		public void BaseMinor_StaticBaseMinor()
		{
			_baseMinor.PostStateMachineEvent("staticBaseMinor");
		}

		public void BaseMinor_AnimBaseMinor()
		{
			_baseMinor.PostStateMachineEvent("animBaseMinor");
		}

		public void AmountMinor_Static()
		{
			_amountMinor.PostStateMachineEvent("static");
		}

		public void AmountMinor_BetAnim()
		{
			_amountMinor.PostStateMachineEvent("betAnim");
		}

		public void BetAnimationMinor_HideBet()
		{
			_betAnimationMinor.PostStateMachineEvent("HideBet");
		}

		public void BetAnimationMinor_ShowBet()
		{
			_betAnimationMinor.PostStateMachineEvent("ShowBet");
		}

		public void WinnerAnimationMinor_Default()
		{
			_winnerAnimationMinor.PostStateMachineEvent("default");
		}

		public void WinnerAnimationMinor_Winner()
		{
			_winnerAnimationMinor.PostStateMachineEvent(WinnerStateName);
		}

		public void BaseMajor_StaticBaseMajor()
		{
			_baseMajor.PostStateMachineEvent("staticBaseMajor");
		}

		public void BaseMajor_AnimBaseMajor()
		{
			_baseMajor.PostStateMachineEvent("animBaseMajor");
		}

		public void AmountMajor_Static()
		{
			_amountMajor.PostStateMachineEvent("static");
		}

		public void AmountMajor_BetAnim()
		{
			_amountMajor.PostStateMachineEvent("betAnim");
		}

		public void BetAnimationMajor_HideBet()
		{
			_betAnimationMajor.PostStateMachineEvent("HideBet");
		}

		public void BetAnimationMajor_ShowBet()
		{
			_betAnimationMajor.PostStateMachineEvent("ShowBet");
		}

		public void WinnerAnimationMajor_Default()
		{
			_winnerAnimationMajor.PostStateMachineEvent("default");
		}

		public void WinnerAnimationMajor_Winner()
		{
			_winnerAnimationMajor.PostStateMachineEvent(WinnerStateName);
		}

		public void WinnerAnimationMajor_WinnerLock()
		{
			_winnerAnimationMajor.PostStateMachineEvent(WinnerLockStateName);
		}

		public void LockMajor_Default()
		{
			_lockMajor.PostStateMachineEvent("default");
		}

		public void LockMajor_LockOn()
		{
			_lockMajor.PostStateMachineEvent("lockOn");
		}

		public void LockMajor_LockOff()
		{
			_lockMajor.PostStateMachineEvent("lockOff");
		}

		public void BaseGrand_StaticBaseGrand()
		{
			_baseGrand.PostStateMachineEvent("staticBaseGrand");
		}

		public void BaseGrand_AnimBaseGrand()
		{
			_baseGrand.PostStateMachineEvent("animBaseGrand");
		}

		public void AmountGrand_Static()
		{
			_amountGrand.PostStateMachineEvent("static");
		}

		public void AmountGrand_BetAnim()
		{
			_amountGrand.PostStateMachineEvent("betAnim");
		}

		public void BetAnimationGrand_HideBet()
		{
			_betAnimationGrand.PostStateMachineEvent("HideBet");
		}

		public void BetAnimationGrand_ShowBet()
		{
			_betAnimationGrand.PostStateMachineEvent("ShowBet");
		}

		public void WinnerAnimationGrand_Default()
		{
			_winnerAnimationGrand.PostStateMachineEvent("default");
		}

		public void WinnerAnimationGrand_Winner()
		{
			_winnerAnimationGrand.PostStateMachineEvent(WinnerStateName);
		}

		public void WinnerAnimationGrand_WinnerLock()
		{
			_winnerAnimationGrand.PostStateMachineEvent(WinnerLockStateName);
		}

		public void LockGrand_Default()
		{
			_lockGrand.PostStateMachineEvent("default");
		}

		public void LockGrand_LockOn()
		{
			_lockGrand.PostStateMachineEvent("lockOn");
		}
		public void LockGrand_LockOff()
		{
			_lockGrand.PostStateMachineEvent("lockOff");
		}

		public void Sounds_Off()
		{
			_sounds.PostStateMachineEvent("off");
		}

		public void Sounds_FadeInPanel()
		{
			_sounds.PostStateMachineEvent("fadeInPanel");
		}

		public void Sounds_FadeOutPanel()
		{
			_sounds.PostStateMachineEvent("fadeOutPanel");
		}

		/// <summary>
		/// Lookups run in dependency order: top-level nodes first, then children found from those
		/// parents, then text nodes inside the tier nodes. Moving a line above the one that sets
		/// its parent would search from a null field.
		/// </summary>
		protected override void InitializeComponents()
		{
			//ids
			_showBtn = _sceneObject.FindById<ControlNode>("showBtn");

			_panelJackpot = _sceneObject.FindById<ControlNode>("panelJackpot");

			_sounds = _sceneObject.FindById<ControlNode>("sounds");

			// The id "btnJackpot" is also looked up below, starting from _btnBig; which node each
			// lookup finds depends on the node it starts from.
			_btnJackpot = _showBtn.FindById<ButtonNode>("btnJackpot");

			_btnBig = _showBtn.FindById<ContainerNode>("btnBig");

			_btnPanel = _panelJackpot.FindById<ButtonNode>("btnPanel");

			_baseMinor = _panelJackpot.FindById<ControlNode>("baseMinor");

			_amountMinor = _panelJackpot.FindById<ControlNode>("amountMinor");

			_betAnimationMinor = _panelJackpot.FindById<ControlNode>("BetAnimationMinor");

			_winnerAnimationMinor = _panelJackpot.FindById<ControlNode>("winnerAnimationMinor");

			_baseMajor = _panelJackpot.FindById<ControlNode>("baseMajor");

			_amountMajor = _panelJackpot.FindById<ControlNode>("amountMajor");

			_betAnimationMajor = _panelJackpot.FindById<ControlNode>("BetAnimationMajor");

			_winnerAnimationMajor = _panelJackpot.FindById<ControlNode>("winnerAnimationMajor");

			_lockMajor = _panelJackpot.FindById<ControlNode>("lockMajor");

			_baseGrand = _panelJackpot.FindById<ControlNode>("baseGrand");

			_amountGrand = _panelJackpot.FindById<ControlNode>("amountGrand");

			_betAnimationGrand = _panelJackpot.FindById<ControlNode>("BetAnimationGrand");

			_winnerAnimationGrand = _panelJackpot.FindById<ControlNode>("winnerAnimationGrand");

			_lockGrand = _panelJackpot.FindById<ControlNode>("lockGrand");

			// This is the button OnMinimize wires to OnMaximize, and _btnBig must already be set
			// for this lookup to work.
			_btnBigbtnJackpot = _btnBig.FindById<ButtonNode>("btnJackpot");

			_amountTxtMinor = _amountMinor.FindById<BitmapTextNode>("amountTxtMinor");

			_txtNameMinor = _winnerAnimationMinor.FindById<BitmapTextNode>("txtNameMinor");

			_txtWinnerMinor = _winnerAnimationMinor.FindById<BitmapTextNode>("txtWinnerMinor");

			_amountTxtMajor = _amountMajor.FindById<BitmapTextNode>("amountTxtMajor");

			_txtNameMajor = _winnerAnimationMajor.FindById<BitmapTextNode>("txtNameMajor");

			_txtWinnerMajor = _winnerAnimationMajor.FindById<BitmapTextNode>("txtWinnerMajor");

			_amountTxtGrand = _amountGrand.FindById<BitmapTextNode>("amountTxtGrand");

			_txtNameGrand = _winnerAnimationGrand.FindById<BitmapTextNode>("txtNameGrand");

			_txtWinnerGrand = _winnerAnimationGrand.FindById<BitmapTextNode>("txtWinnerGrand");

			// The base call comes after all fields are assigned, so they are in place when it
			// runs.
			base.InitializeComponents();
		}

		#endregion
	}
}
