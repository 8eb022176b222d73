/*
 * Shows a bet-selection popup whose four bet buttons are built from scene nodes and closes with an
 * EligibilityResult naming the chosen slot, the bet and whether it reaches the minor-jackpot
 * minimum. The builder calls are ordered: WithOneSuperBets or WithTwoSuperBets creates the button
 * array, and WithData then fills it from a sorted bet list, locking every bet above the maximum
 * total bet. Clicking an unlocked button closes the popup at once, while clicking a locked one
 * shows its tooltip and takes an exclusive touch hook whose Canceled event hides it again.
 * WithProgression optionally reveals the progress bar, and the back button closes with a result
 * precomputed by WithData.
 */
using System;
using System.Linq;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Model;

namespace BRITEVEX.Jackpot.UI
{
	[SceneResource("Jackpot/SuperPopups/sceneEligibilityScreen@.object", ScreenConstructor.Helper, SceneVersion.V1)]
	public class SuperJackpotEligibilityScreenPopup : PopupV3<EligibilityResult>
	{
		/// <summary>
		/// Drives the progress bar, percent text and level text; built in the constructor from
		/// nodes that must already be assigned when the constructor body runs.
		/// </summary>
		private readonly JackpotEligibilityProgress _jackpotProgress;
		private readonly TouchHook _touchHook;
		/// <summary>
		/// True while this popup holds the exclusive touch hook; set by AddTouchFilter and cleared
		/// only by the hook's Canceled handler.
		/// </summary>
		private               bool                  _touchFilterAdded;
		/// <summary>
		/// Precomputed by WithData so that OnBackButton can close without knowing which bets were
		/// locked.
		/// </summary>
		private               EligibilityResult     _backButtonEligibilityResult;
		/// <summary>
		/// The locked button whose tooltip the shared Canceled handler hides; replaced each time
		/// the hook is taken again.
		/// </summary>
		private               EligibilityBetButton  _tooltipButton;
		private               bool                  _canceledHandlerAdded;
		/// <summary>
		/// Four slots in the on-screen order, left empty until WithOneSuperBets or WithTwoSuperBets
		/// runs.
		/// </summary>
		private EligibilityBetButton[] _betButtons;

		public BitmapTextNode _txtPickYourBet;
		public ProgressBarNode _progress;
		public ControlNode _content;
		public ControlNode _panelHolder;
		public ContainerNode _progressprogress;
		public MultilineBitmapTextNode _txtPlayWithout;
		public BitmapTextNode _txtMinor;
		public BitmapTextNode _txtMajor;
		public BitmapTextNode _txtGrand;
		public BitmapTextNode _txtSuper;
		public MultilineBitmapTextNode _txtThreeJackpots;
		public MultilineBitmapTextNode _txtAllJackpotsIncluded;
		public ContainerNode _betButton3;
		public ContainerNode _betButton0;
		public ContainerNode _betButton2;
		public ContainerNode _betButton1;
		public ContainerNode _betButton4;
		public ContainerNode _progressTxt;
		public ButtonNode _betButton3BetButton;
		public ButtonNode _betButton0BetButton;
		public ButtonNode _betButton2BetButton;
		public ButtonNode _betButton1BetButton;
		public ButtonNode _betButton4BetButton;
		public ControlNode _betButton3Tooltip;
		public ControlNode _betButton0Tooltip;
		public ControlNode _betButton2Tooltip;
		public ControlNode _betButton1Tooltip;
		public ControlNode _betButton4Tooltip;
		public ControlNode _betButton3Lock;
		public ControlNode _betButton0Lock;
		public ControlNode _betButton2Lock;
		public ControlNode _betButton1Lock;
		public ControlNode _betButton4Lock;
		public BitmapTextNode _levelTxt;
		public BitmapTextNode _txtJackpot;
		public BitmapTextNode _percentTxt;
		public BitmapTextNode _darkBlueBtnTxt;
		public BitmapTextNode _betButton3TooltipTooltipTxt;
		public BitmapTextNode _betButton0TooltipTooltipTxt;
		public BitmapTextNode _betButton2TooltipTooltipTxt;
		public BitmapTextNode _betButton1TooltipTooltipTxt;
		public BitmapTextNode _betButton4TooltipTooltipTxt;
		public BitmapTextNode _betButton0BetButtonPinkBtnTxt;
		public BitmapTextNode _betButton4BetButtonPinkBtnTxt;
		public BitmapTextNode _betButton2BetButtonBlueBtnTxt;
		public BitmapTextNode _betButton1BetButtonBlueBtnTxt;

		/// <summary>
		/// The body reads _progress, _percentTxt and _levelTxt, so those nodes must be set before
		/// it runs. The progress bar starts hidden and only WithProgression shows it.
		/// </summary>
		public SuperJackpotEligibilityScreenPopup(ContainerNode rootNode, IHierarchicContentManager contentManager, TouchHook.Factory touchHookFactory) : base(rootNode, contentManager)
		{
			_touchHook = touchHookFactory(nameof(SuperJackpotEligibilityScreenPopup));
			_jackpotProgress = new JackpotEligibilityProgress(_progress, _percentTxt, _levelTxt);
			_progress.Hidden = true;
		}

		/// <summary>
		/// Uses BetButton1 as the third slot and posts ShowContent1. WithTwoSuperBets differs only
		/// in using BetButton4 and posting ShowContent2.
		/// </summary>
		public SuperJackpotEligibilityScreenPopup WithOneSuperBets()
		{
			var supperBet = new EligibilityBetButton(_betButton1BetButton, _betButton1BetButtonBlueBtnTxt, _betButton1Lock, _betButton1Tooltip, _betButton1TooltipTooltipTxt);
			InitBetButtons(supperBet);
			Content_ShowContent1();
			return this;
		}

		public SuperJackpotEligibilityScreenPopup WithTwoSuperBets()
		{
			var supperBet = new EligibilityBetButton(_betButton4BetButton, _betButton4BetButtonPinkBtnTxt, _betButton4Lock, _betButton4Tooltip, _betButton4TooltipTooltipTxt);
			InitBetButtons(supperBet);
			Content_ShowContent2();
			return this;
		}

		private void InitBetButtons(EligibilityBetButton additionalBet)
		{
			// Slot i takes the i-th smallest bet in WithData. The smallest goes on BetButton3, the
			// next on BetButton2, the third on the extra button and the largest on BetButton0.
			_betButtons = new[]
			{
				new EligibilityBetButton(_betButton3BetButton, _darkBlueBtnTxt, _betButton3Lock, _betButton3Tooltip, _betButton3TooltipTooltipTxt),
				new EligibilityBetButton(_betButton2BetButton, _betButton2BetButtonBlueBtnTxt, _betButton2Lock, _betButton2Tooltip, _betButton2TooltipTooltipTxt),
				additionalBet,
				new EligibilityBetButton(_betButton0BetButton, _betButton0BetButtonPinkBtnTxt, _betButton0Lock, _betButton0Tooltip, _betButton0TooltipTooltipTxt),
			};
		}


		/// <summary>
		/// Needs at least one bet, because bets[0] is read, and at most four, because each index is
		/// used on _betButtons. Needs a prior WithOneSuperBets or WithTwoSuperBets call.
		/// </summary>
		public SuperJackpotEligibilityScreenPopup WithData(double[] bets, double minBetForMinorJackpot, double maxTotalBet)
		{
			// Sorting ties each index to a slot in ascending order, whatever order the caller
			// passes.
			bets = bets.OrderBy(b => b).ToArray();
			int selectedIndex = 0;
			// Starts with the smallest bet at index 0, so if every bet is above maxTotalBet the
			// back result still names slot 0.
			double selectedBet = bets[0];
			for (int i = 0; i < bets.Length; i++)
			{
				double bet = bets[i];
				// Bets are ascending, so the last bet that passes wins and the selection is the
				// largest allowed bet. Example: bets {500, 100, 1000, 250} and maxTotalBet 600
				// sort to {100, 250, 500, 1000}, giving index 2 and bet 500, while the 1000 button
				// is locked.
				if (maxTotalBet.CompareTo(bet) >= 0)
				{
					selectedBet = bet;
					selectedIndex = i;
				}
				// Every slot is configured, locked or not, so each slot that receives a bet shows
				// its amount.
				ConfigureButton(_betButtons[i], bet, minBetForMinorJackpot, maxTotalBet, i);
			}
			// Backing out judges eligibility against selectedBet, the same way a button click
			// does, or against maxTotalBet when no bet is allowed.
			_backButtonEligibilityResult = new EligibilityResult(selectedIndex, selectedBet, Math.Min(selectedBet, maxTotalBet) < minBetForMinorJackpot ? EligibilityStatus.NotEligibleForMinor : EligibilityStatus.Eligible);
			return this;
		}

		public SuperJackpotEligibilityScreenPopup WithProgression(JackpotProgressionInfoModel progressionInfo)
		{
			_jackpotProgress.SetProgress(progressionInfo);
			_jackpotProgress.SetLevel(progressionInfo.Level);
			// Reverses the hiding done in the constructor once progression data has been applied.
			_progress.Hidden = false;
			return this;
		}

		/// <summary>
		/// Panels go under the PanelHolder node, and this popup keeps no reference to them.
		/// </summary>
		public void AddJackpotPanel(UIControlV3 panel)
		{
			_panelHolder.AddChild(panel);
		}

		protected override void OnBackButton()
		{
			// Returns whatever WithData last stored, without checking which buttons are locked.
			DoClose(_backButtonEligibilityResult);
		}

		/// <summary>
		/// A bet is locked only when it is strictly above maxTotalBet, so a bet equal to the
		/// maximum stays clickable. Handlers are added with +=, so each call attaches one more
		/// handler to the button.
		/// </summary>
		private void ConfigureButton(EligibilityBetButton button, double bet, double minBetForMinorJackpot, double maxTotalBet, int index)
		{
			// Starts each button with its tooltip hidden, whether it ends up locked or not.
			button.HideTooltip();

			button.SetText(bet.ToCommaSeparatedString());
			if (maxTotalBet.CompareTo(bet) < 0)
			{
				button.SetLock(true);
				button.Clicked += () =>
				{
					// Takes the hook before showing the tooltip, so the Canceled handler already
					// points at this button when it fires.
					AddTouchFilter(button);
					button.ShowTooltip();
				};
			}
			else
			{
				button.SetLock(false);
				// The lambda captures this slot's index and bet, so the result shows what was
				// clicked. Example: with minBetForMinorJackpot 300, clicking 250 gives
				// NotEligibleForMinor and clicking 500 gives Eligible.
				button.Clicked += () => DoClose(new EligibilityResult(index, bet, bet < minBetForMinorJackpot ? EligibilityStatus.NotEligibleForMinor : EligibilityStatus.Eligible));
			}
		}

		/// <summary>
		/// Only the first locked-button click takes the exclusive touch hook. The Canceled handler
		/// hides the tooltip of the button that took the hook.
		/// </summary>
		private void AddTouchFilter(EligibilityBetButton button)
		{
			// While the hook is held, further locked clicks still show their own tooltips but do
			// not move the hook or change _tooltipButton.
			if (!_touchFilterAdded)
			{
				_touchFilterAdded = true;
				_touchHook.Add(ExclusivityState.Exclusive);
				// The Canceled handler is attached once and hides the tooltip of the button
				// stored for the current cycle.
				_tooltipButton = button;
				if (!_canceledHandlerAdded)
				{
					_canceledHandlerAdded = true;
					_touchHook.Canceled += () =>
					{
						_tooltipButton.HideTooltip();
						// Clearing the flag lets the next locked click take the hook again and
						// choose a new tooltip button.
						_touchFilterAdded = false;
					};
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The hook is disposed only on an explicit dispose, and before base.Dispose runs.
				_touchHook.DisposeIfNotNull();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// These public methods each post one fixed event name to one scene node and change no
		/// field. WithOneSuperBets and WithTwoSuperBets call ShowContent1 and ShowContent2.
		/// </summary>
		public void Content_ShowContent1()
		{
			_content.PostStateMachineEvent("ShowContent1");
		}

		public void Content_StaticContent1()
		{
			_content.PostStateMachineEvent("StaticContent1");
		}

		public void Content_ShowContent2()
		{
			_content.PostStateMachineEvent("ShowContent2");
		}

		public void Content_StaticContent2()
		{
			_content.PostStateMachineEvent("StaticContent2");
		}

		public void BetButton3BetButton_NoSoundHover()
		{
			_betButton3BetButton.PostStateMachineEvent("noSoundHover");
		}

		public void BetButton3BetButton_YesSoundHover()
		{
			_betButton3BetButton.PostStateMachineEvent("yesSoundHover");
		}

		public void BetButton3BetButton_Up()
		{
			_betButton3BetButton.PostStateMachineEvent("up");
		}

		public void BetButton3Tooltip_ShowTooltip()
		{
			_betButton3Tooltip.PostStateMachineEvent("ShowTooltip");
		}

		public void BetButton3Tooltip_HideTooltip()
		{
			_betButton3Tooltip.PostStateMachineEvent("HideTooltip");
		}

		/// <summary>
		/// EligibilityBetButton.SetLock posts these same ShowLock and HideLock names to the same
		/// lock nodes, and HideTooltip and ShowTooltip do the same for the tooltip nodes.
		/// </summary>
		public void BetButton3Lock_ShowLock()
		{
			_betButton3Lock.PostStateMachineEvent("ShowLock");
		}

		public void BetButton3Lock_HideLock()
		{
			_betButton3Lock.PostStateMachineEvent("HideLock");
		}

		public void BetButton0BetButton_NoSoundHover()
		{
			_betButton0BetButton.PostStateMachineEvent("noSoundHover");
		}

		public void BetButton0BetButton_YesSoundHover()
		{
			_betButton0BetButton.PostStateMachineEvent("yesSoundHover");
		}

		public void BetButton0BetButton_Up()
		{
			_betButton0BetButton.PostStateMachineEvent("up");
		}

		public void BetButton0Tooltip_ShowTooltip()
		{
			_betButton0Tooltip.PostStateMachineEvent("ShowTooltip");
		}

		public void BetButton0Tooltip_HideTooltip()
		{
			_betButton0Tooltip.PostStateMachineEvent("HideTooltip");
		}

		public void BetButton0Lock_ShowLock()
		{
			_betButton0Lock.PostStateMachineEvent("ShowLock");
		}

		public void BetButton0Lock_HideLock()
		{
			_betButton0Lock.PostStateMachineEvent("HideLock");
		}

		public void BetButton2BetButton_NoSoundHover()
		{
			_betButton2BetButton.PostStateMachineEvent("noSoundHover");
		}

		public void BetButton2BetButton_YesSoundHover()
		{
			_betButton2BetButton.PostStateMachineEvent("yesSoundHover");
		}

		public void BetButton2BetButton_Up()
		{
			_betButton2BetButton.PostStateMachineEvent("up");
		}

		public void BetButton2Tooltip_ShowTooltip()
		{
			_betButton2Tooltip.PostStateMachineEvent("ShowTooltip");
		}

		public void BetButton2Tooltip_HideTooltip()
		{
			_betButton2Tooltip.PostStateMachineEvent("HideTooltip");
		}

		public void BetButton2Lock_ShowLock()
		{
			_betButton2Lock.PostStateMachineEvent("ShowLock");
		}

		public void BetButton2Lock_HideLock()
		{
			_betButton2Lock.PostStateMachineEvent("HideLock");
		}

		public void BetButton1BetButton_NoSoundHover()
		{
			_betButton1BetButton.PostStateMachineEvent("noSoundHover");
		}

		public void BetButton1BetButton_YesSoundHover()
		{
			_betButton1BetButton.PostStateMachineEvent("yesSoundHover");
		}

		public void BetButton1BetButton_Up()
		{
			_betButton1BetButton.PostStateMachineEvent("up");
		}

		public void BetButton1Tooltip_ShowTooltip()
		{
			_betButton1Tooltip.PostStateMachineEvent("ShowTooltip");
		}

		public void BetButton1Tooltip_HideTooltip()
		{
			_betButton1Tooltip.PostStateMachineEvent("HideTooltip");
		}

		public void BetButton1Lock_ShowLock()
		{
			_betButton1Lock.PostStateMachineEvent("ShowLock");
		}

		public void BetButton1Lock_HideLock()
		{
			_betButton1Lock.PostStateMachineEvent("HideLock");
		}

		public void BetButton4BetButton_NoSoundHover()
		{
			_betButton4BetButton.PostStateMachineEvent("noSoundHover");
		}

		public void BetButton4BetButton_YesSoundHover()
		{
			_betButton4BetButton.PostStateMachineEvent("yesSoundHover");
		}

		public void BetButton4BetButton_Up()
		{
			_betButton4BetButton.PostStateMachineEvent("up");
		}

		public void BetButton4Tooltip_ShowTooltip()
		{
			_betButton4Tooltip.PostStateMachineEvent("ShowTooltip");
		}

		public void BetButton4Tooltip_HideTooltip()
		{
			_betButton4Tooltip.PostStateMachineEvent("HideTooltip");
		}

		public void BetButton4Lock_ShowLock()
		{
			_betButton4Lock.PostStateMachineEvent("ShowLock");
		}

		public void BetButton4Lock_HideLock()
		{
			_betButton4Lock.PostStateMachineEvent("HideLock");
		}

		/// <summary>
		/// Each lookup searches inside a node found by an earlier line, so parents must be found
		/// before children. For example, progress leads to its inner progress node, then
		/// ProgressTxt, then LevelTxt. The child ids BetButton, Tooltip and Lock repeat under every
		/// BetButtonN container, so the container decides which one is found.
		/// </summary>
		protected override void InitializeComponents()
		{
			_txtPickYourBet = _sceneObject.FindById<BitmapTextNode>("txtPickYourBet");
			_progress = _sceneObject.FindById<ProgressBarNode>("progress");
			_content = _sceneObject.FindById<ControlNode>("Content");
			_panelHolder = _sceneObject.FindById<ControlNode>("PanelHolder");
			_progressprogress = _progress.FindById<ContainerNode>("progress");
			_txtPlayWithout = _content.FindById<MultilineBitmapTextNode>("txtPlayWithout");
			_txtMinor = _content.FindById<BitmapTextNode>("txtMinor");
			_txtMajor = _content.FindById<BitmapTextNode>("txtMajor");
			_txtGrand = _content.FindById<BitmapTextNode>("txtGrand");
			_txtSuper = _content.FindById<BitmapTextNode>("txtSuper");
			_txtThreeJackpots = _content.FindById<MultilineBitmapTextNode>("txtThreeJackpots");
			_txtAllJackpotsIncluded = _content.FindById<MultilineBitmapTextNode>("txtAllJackpotsIncluded");
			_betButton3 = _content.FindById<ContainerNode>("BetButton3");
			_betButton0 = _content.FindById<ContainerNode>("BetButton0");
			_betButton2 = _content.FindById<ContainerNode>("BetButton2");
			_betButton1 = _content.FindById<ContainerNode>("BetButton1");
			_betButton4 = _content.FindById<ContainerNode>("BetButton4");
			_progressTxt = _progressprogress.FindById<ContainerNode>("ProgressTxt");
			_betButton3BetButton = _betButton3.FindById<ButtonNode>("BetButton");
			_betButton0BetButton = _betButton0.FindById<ButtonNode>("BetButton");
			_betButton2BetButton = _betButton2.FindById<ButtonNode>("BetButton");
			_betButton1BetButton = _betButton1.FindById<ButtonNode>("BetButton");
			_betButton4BetButton = _betButton4.FindById<ButtonNode>("BetButton");
			_betButton3Tooltip = _betButton3.FindById<ControlNode>("Tooltip");
			_betButton0Tooltip = _betButton0.FindById<ControlNode>("Tooltip");
			_betButton2Tooltip = _betButton2.FindById<ControlNode>("Tooltip");
			_betButton1Tooltip = _betButton1.FindById<ControlNode>("Tooltip");
			_betButton4Tooltip = _betButton4.FindById<ControlNode>("Tooltip");
			_betButton3Lock = _betButton3.FindById<ControlNode>("Lock");
			_betButton0Lock = _betButton0.FindById<ControlNode>("Lock");
			_betButton2Lock = _betButton2.FindById<ControlNode>("Lock");
			_betButton1Lock = _betButton1.FindById<ControlNode>("Lock");
			_betButton4Lock = _betButton4.FindById<ControlNode>("Lock");
			_levelTxt = _progressTxt.FindById<BitmapTextNode>("LevelTxt");
			_txtJackpot = _progressTxt.FindById<BitmapTextNode>("txtJackpot");
			_percentTxt = _progressTxt.FindById<BitmapTextNode>("PercentTxt");
			// BetButton3 has a DarkBlueBtnTxt label, while the other buttons use PinkBtnTxt or
			// BlueBtnTxt, so each wrapper must get the label its button actually contains.
			_darkBlueBtnTxt = _betButton3BetButton.FindById<BitmapTextNode>("DarkBlueBtnTxt");
			_betButton3TooltipTooltipTxt = _betButton3Tooltip.FindById<BitmapTextNode>("TooltipTxt");
			_betButton0TooltipTooltipTxt = _betButton0Tooltip.FindById<BitmapTextNode>("TooltipTxt");
			_betButton2TooltipTooltipTxt = _betButton2Tooltip.FindById<BitmapTextNode>("TooltipTxt");
			_betButton1TooltipTooltipTxt = _betButton1Tooltip.FindById<BitmapTextNode>("TooltipTxt");
			_betButton4TooltipTooltipTxt = _betButton4Tooltip.FindById<BitmapTextNode>("TooltipTxt");
			_betButton0BetButtonPinkBtnTxt = _betButton0BetButton.FindById<BitmapTextNode>("PinkBtnTxt");
			_betButton4BetButtonPinkBtnTxt = _betButton4BetButton.FindById<BitmapTextNode>("PinkBtnTxt");
			_betButton2BetButtonBlueBtnTxt = _betButton2BetButton.FindById<BitmapTextNode>("BlueBtnTxt");
			_betButton1BetButtonBlueBtnTxt = _betButton1BetButton.FindById<BitmapTextNode>("BlueBtnTxt");
			// The base initialisation runs only after every field here has been assigned.
			base.InitializeComponents();
		}
	}

	/// <summary>
	/// Groups one slot's button, label, lock and tooltip nodes and exposes them as one clickable
	/// unit with text, lock and tooltip control.
	/// </summary>
	class EligibilityBetButton
	{
		private readonly ButtonNode _button;
		private readonly BitmapTextNode _buttonText;
		private readonly ControlNode _lockObject;
		private readonly ControlNode _tooltip;
		private readonly BitmapTextNode _tooltipText;

		/// <summary>
		/// The empty default handler means the forwarding call in the constructor never invokes a
		/// null delegate, even with no subscribers.
		/// </summary>
		public event Action Clicked = () => { };

		public EligibilityBetButton(ButtonNode button, BitmapTextNode buttonText, ControlNode lockObject, ControlNode tooltip, BitmapTextNode tooltipText)
		{
			_button = button;
			// Every click on the underlying node reaches all current Clicked subscribers,
			// including ones added after construction.
			_button.Clicked += () => Clicked();
			_buttonText = buttonText;
			_lockObject = lockObject;
			_tooltip = tooltip;
			_tooltipText = tooltipText;
		}

		/// <summary>
		/// The cast assumes the label node is a TextRendererNode and throws InvalidCastException
		/// otherwise. SetTooltipText relies on the same cast.
		/// </summary>
		public void SetText(string text)
		{
			((TextRendererNode)_buttonText).TextLineRenderer.Text = text;
		}

		public void SetLock(bool isLocked)
		{
			// Maps the flag to the lock node's ShowLock or HideLock event. The button itself stays
			// clickable, and its lock behaviour comes from the handler attached in
			// ConfigureButton.
			_lockObject.PostStateMachineEvent(isLocked ? "ShowLock" : "HideLock");
		}

		public void SetTooltipText(string text)
		{
			((TextRendererNode)_tooltipText).TextLineRenderer.Text = text;
		}

		public void ShowTooltip()
		{
			_tooltip.PostStateMachineEvent("ShowTooltip");
		}

		public void HideTooltip()
		{
			_tooltip.PostStateMachineEvent("HideTooltip");
		}
	}
}
