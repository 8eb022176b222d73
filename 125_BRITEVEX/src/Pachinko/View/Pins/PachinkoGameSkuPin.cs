/*
 * Drives one full-screen pachinko prize pin: a reward icon slot, a ball count with plural text, a
 * progress bar, marker nodes, a hit sound and a tooltip. Every visual change is made by posting a
 * named event to the state machine of a scene node; the nodes are looked up by id in
 * InitializeComponents. _ballRewardCount, set by SetBallsAmount, decides which branch
 * ShowRewardWin and ResetPin take and which ball state name is built. _rewardWon lets a win show
 * once until ResetPin clears it; ClosePin also sets it. The same class supplies tooltip strings,
 * each built from plural text variants stored in scene text nodes.
 */
#region

using System;
using Autofac;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Pachinko.API.Tooltip;

#endregion

namespace BRITEVEX.Pachinko.View.Pins
{
	/// <summary>
	/// The attribute ties this view to a scene file loaded full screen with the V3 scene format, so
	/// every id string used below must exist in that scene for the lookups to find a node.
	/// </summary>
	[SceneResource("Pachinko/sceneSKUsPin.object", ScreenConstructor.FullScreen, SceneVersion.V3)]
	public class PachinkoGameSkuPin : UIControlV3, IPachinkoSkuPinView, BRITEVEX.Pachinko.API.Tooltip.IPachinkoTextProvider
	{
		#region Constants

		/// <summary>
		/// The {0} slot takes _ballRewardCount in SetBallState, giving one state id per ball count;
		/// the default is the state sent when no state with that id exists.
		/// </summary>
		private const string BallIconStatePattern = "staticJackpotBalls_{0}";
		private const string BallIconStateDefault = "staticJackpotBalls_3";

		/// <summary>
		/// Same scheme as the icon states but for the big-win look that ShowRewardWin switches to;
		/// it falls back to the count-3 state in the same way.
		/// </summary>
		private const string BallWinStatePattern = "bigWinJackpotBalls_{0}";
		private const string BallWinStateDefault = "bigWinJackpotBalls_3";

		#endregion

		#region Fields

		/// <summary>
		/// Created once in the constructor, disabled at once, and switched on or off only through
		/// EnableTooltip and DisableTooltip; Dispose disposes it.
		/// </summary>
		private readonly IPachinkoPinTooltip _tooltip;
		/// <summary>
		/// Used on every plural lookup; a new formatter is built from the scene text nodes on each
		/// call instead of being cached.
		/// </summary>
		private readonly IPluralTextResolver _textResolver;

		/// <summary>
		/// Once true, ShowRewardWin returns without doing anything. Only ResetPin sets it back to
		/// false, and ClosePin sets it to true so a closed pin never plays a win.
		/// </summary>
		private bool _rewardWon;
		/// <summary>
		/// Last value given to SetBallsAmount. Zero means a pin without ball rewards; any other
		/// value, negative included, takes the ball branches in ShowRewardWin and ResetPin.
		/// </summary>
		private int _ballRewardCount;

		#endregion

		/// <summary>
		/// Public node references, all assigned in InitializeComponents. Names mirror the scene
		/// ids; _texts and _jackpotsNumberTexttexts both come from nodes with id "texts", found
		/// under different parents.
		/// </summary>
		public WidgetNode _skusJackpot;
		public ControlNode _skusPin;
		public ControlNode _jackpotsTooltip;
		public ContainerNode _placeJackpotSKUs;
		public ControlNode _jackpotBalls;
		public ProgressBarNode _progress;
		public ContainerNode _markersPlace;
		public ControlNode _jackpotsNumberText;
		public ControlNode _hitJackpotSound;
		public MultilineBitmapTextNode _txtJackpotsBottom;
		public MultilineBitmapTextNode _txtJackpotsTop;
		public ContainerNode _texts;
		public BitmapTextNode _txtBallsStatic;
		public ContainerNode _jackpotsNumberTexttexts;
		public BitmapTextNode _txtJackpotsNumber;
		public BitmapTextNode _txtAddingJackpotsNumber;
		public MultilineBitmapTextNode _txtTooltip_piggy;
		public BitmapTextNode _txtTooltip_Hours_one;
		public BitmapTextNode _txtTooltip_Hours_other;
		public BitmapTextNode _txtTooltip_Hours_many;
		public BitmapTextNode _txtTooltip_Hours_few;
		public BitmapTextNode _txtTooltip_Hours_two;
		public BitmapTextNode _txtTooltip_Hours_zero;
		public BitmapTextNode _txtTooltip_Days_one;
		public BitmapTextNode _txtTooltip_Days_other;
		public BitmapTextNode _txtTooltip_Days_many;
		public BitmapTextNode _txtTooltip_Days_few;
		public BitmapTextNode _txtTooltip_Days_two;
		public BitmapTextNode _txtTooltip_Days_zero;
		public BitmapTextNode _txtTooltip_Minutes_one;
		public BitmapTextNode _txtTooltip_Minutes_other;
		public BitmapTextNode _txtTooltip_Minutes_many;
		public BitmapTextNode _txtTooltip_Minutes_few;
		public BitmapTextNode _txtTooltip_Minutes_two;
		public BitmapTextNode _txtTooltip_Minutes_zero;
		public MultilineBitmapTextNode _txtTooltip_lionMiniGame;
		public MultilineBitmapTextNode _txtTooltip_megaBonanza;
		public MultilineBitmapTextNode _txtTooltip_levelBoom;
		public MultilineBitmapTextNode _txtTooltip_starDice;
		public MultilineBitmapTextNode _txtTooltip_wildCard;
		public MultilineBitmapTextNode _txtTooltip_skuWon;
		public MultilineBitmapTextNode _txtTooltip_sicBo;
		public MultilineBitmapTextNode _txtTooltip_playDeluxeNewPrize;
		public MultilineBitmapTextNode _txtTooltip_miniGame;
		public MultilineBitmapTextNode _txtTooltip_jackpotAddBalls;
		public MultilineBitmapTextNode _txtTooltip_hits;
		public BitmapTextNode _txtTooltip_gems_one;
		public BitmapTextNode _txtTooltip_gems_other;
		public BitmapTextNode _txtTooltip_gems_many;
		public BitmapTextNode _txtTooltip_gems_few;
		public BitmapTextNode _txtTooltip_gems_two;
		public BitmapTextNode _txtTooltip_gems_zero;
		public MultilineBitmapTextNode _txtTooltip_gameManiaNoName;
		public MultilineBitmapTextNode _txtTooltip_gameMania;
		public BitmapTextNode _txtTooltip_coins_one;
		public BitmapTextNode _txtTooltip_coins_other;
		public BitmapTextNode _txtTooltip_coins_many;
		public BitmapTextNode _txtTooltip_coins_few;
		public BitmapTextNode _txtTooltip_coins_two;
		public BitmapTextNode _txtTooltip_coins_zero;
		public BitmapTextNode _txtTooltip_cards_one;
		public BitmapTextNode _txtTooltip_cards_other;
		public BitmapTextNode _txtTooltip_cards_many;
		public BitmapTextNode _txtTooltip_cards_few;
		public BitmapTextNode _txtTooltip_cards_two;
		public BitmapTextNode _txtTooltip_cards_zero;
		public MultilineBitmapTextNode _txtTooltip_boosters;
		public BitmapTextNode _txtTooltip_balls_one;
		public BitmapTextNode _txtTooltip_balls_other;
		public BitmapTextNode _txtTooltip_balls_many;
		public BitmapTextNode _txtTooltip_balls_few;
		public BitmapTextNode _txtTooltip_balls_two;
		public BitmapTextNode _txtTooltip_balls_zero;
		public BitmapTextNode _txtBallsStatic_Balls_one;
		public BitmapTextNode _txtBallsStatic_Balls_other;
		public BitmapTextNode _txtBallsStatic_Balls_many;
		public BitmapTextNode _txtBallsStatic_Balls_few;
		public BitmapTextNode _txtBallsStatic_Balls_two;
		public BitmapTextNode _txtBallsStatic_Balls_zero;


		#region Constructors

		/// <summary>
		/// The tooltip is built from the _skusJackpot widget plus the static and empty tooltip
		/// accessors passed as method groups, which lets it post those two jackpotsTooltip events
		/// without touching the node itself.
		/// </summary>
		public PachinkoGameSkuPin(ContainerNode rootNode,
			IHierarchicContentManager contentManager,
			PachinkoPinTooltip.Factory tooltipFactory, IPluralTextResolver textResolver) : base(rootNode, contentManager)
		{
			_tooltip = tooltipFactory.Invoke(_skusJackpot, JackpotsTooltip_StaticJackpotTooltip, JackpotsTooltip_EmptyJackpotTooltip);
			// The tooltip starts off, so it stays hidden until a caller calls EnableTooltip.
			_tooltip.Disable();

			_textResolver = textResolver;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Appends the icon under placeJackpotSKUs without clearing earlier icons; call
		/// ResetRewardIcon first if the slot should hold a single icon.
		/// </summary>
		public void SetRewardIcon(AbstractNode icon)
		{
			_placeJackpotSKUs.AddChild(icon);
		}

		/// <summary>
		/// Removes every child in the icon slot with DisposeNode mode, so icons handed in through
		/// SetRewardIcon are disposed here and must not be reused.
		/// </summary>
		public void ResetRewardIcon()
		{
			_placeJackpotSKUs.RemoveAllChildren(ComponentRemoveMode.DisposeNode);
		}

		/// <summary>
		/// Posts hideJackpot to the outer skusJackpot widget rather than to the pin node that
		/// AnimateDiff addresses.
		/// </summary>
		public void StartUpdateAnim()
		{
			SkusJackpot_HideJackpot();
		}

		/// <summary>
		/// Posts showSKUsPin to the inner pin node; together with StartUpdateAnim this hides the
		/// whole jackpot widget and then shows the pin.
		/// </summary>
		public void AnimateDiff()
		{
			SkusPin_ShowSKUsPin();
		}

		/// <summary>
		/// Stores the count first, because SetBallState reads _ballRewardCount to build its state
		/// id. Zero sends the empty states and leaves the two text nodes with their earlier text.
		/// For 5, the ball node gets "staticJackpotBalls_5" if that state exists and
		/// "staticJackpotBalls_3" otherwise, the number text becomes "5", and the label shows the
		/// plural variant chosen for 5.
		/// </summary>
		public void SetBallsAmount(int amount)
		{
			_ballRewardCount = amount;

			if (amount == 0)
			{
				JackpotBalls_EmptyJackpotBalls();
				JackpotsNumberText_EmptyTxtNumbers();
			}
			else
			{
				SetBallState(BallIconStatePattern, BallIconStateDefault);

				JackpotsNumberText_StaticTxtNumbers();

				// The pattern's {0} lines up with the one/other/many/few/two/zero suffixes of the
				// txtBallsStatic_Balls nodes found in InitializeComponents; Resolve(amount)
				// returns one of those texts for the given count.
				var textPlural = _textResolver.InitFromArt(this, "txtBallsStatic_Balls_{0}");
				_txtBallsStatic.TextRenderer.Text = textPlural.Resolve(amount);
				_txtJackpotsNumber.TextRenderer.Text = amount.ToString();
			}
		}

		/// <summary>
		/// Appends a marker under markersPlace; markers pile up until ResetMarkers runs.
		/// </summary>
		public void SetMarker(AbstractNode marker)
		{
			_markersPlace.AddChild(marker);
		}

		/// <summary>
		/// Clears every marker with DisposeNode mode, so marker nodes passed in earlier are
		/// disposed and cannot be added again.
		/// </summary>
		public void ResetMarkers()
		{
			_markersPlace.RemoveAllChildren(ComponentRemoveMode.DisposeNode);
		}

		public void PlayBallHitSound()
		{
			HitJackpotSound_PlayHitSound();
		}

		/// <summary>
		/// Only plays the hit sound. The pin's visual state is left unchanged, and a winning hit
		/// goes through ShowWinningBallHit instead.
		/// </summary>
		public void BallHit()
		{
			PlayBallHitSound();
		}

		/// <summary>
		/// Writes the value straight into the progress bar's Numeric with no clamping here, so the
		/// range the bar accepts is whatever its Numeric allows.
		/// </summary>
		public void SetProgressValue(float progress)
		{
			_progress.Numeric.Value = progress;
		}

		/// <summary>
		/// Forwards to ShowRewardWin, so it follows the same once-only rule set by _rewardWon.
		/// </summary>
		public void ShowWinningBallHit()
		{
			ShowRewardWin();
		}

		/// <summary>
		/// The guard makes repeated calls harmless until ResetPin. With balls, the pin gets the
		/// ball-win state, the ball node switches to the big-win state for the stored count, and
		/// the number text is hidden. Without balls, the pin only gets the plain win state.
		/// </summary>
		public void ShowRewardWin()
		{
			if (_rewardWon)
				return;

			_rewardWon = true;

			if (_ballRewardCount != 0)
			{
				SkusPin_WinBallsSKUsPin();
				SetBallState(BallWinStatePattern, BallWinStateDefault);

				JackpotsNumberText_HideTxtNumbers();
			}
			else
				SkusPin_WinSKUsPin();
		}

		/// <summary>
		/// The flag is cleared before the state changes, so a win can show again right after. The
		/// pin always returns to static, but the ball and number nodes are restored only when a
		/// count is set. With zero they keep whatever state they had, for example empty from
		/// SetBallsAmount(0).
		/// </summary>
		public void ResetPin()
		{
			_rewardWon = false;

			SkusPin_StaticSKUsPin();

			if (_ballRewardCount != 0)
			{
				SetBallState(BallIconStatePattern, BallIconStateDefault);
				JackpotsNumberText_StaticTxtNumbers();
			}
		}

		/// <summary>
		/// Setting _rewardWon here blocks ShowRewardWin until ResetPin runs, so a win event that
		/// arrives after closing cannot reopen the pin visually.
		/// </summary>
		public void ClosePin()
		{
			_rewardWon = true;

			SkusPin_ClosedSKUsPin();
		}

		/// <summary>
		/// The state id is checked with FindStateById before sending. If the id for the current
		/// count does not exist, the fallback is sent. For a count of 7 with no "…_7" state, the
		/// "…_3" state is used.
		/// </summary>
		private void SetBallState(string statePattern, string fallbackState)
		{
			var ballState = string.Format(statePattern, _ballRewardCount);

			if (_jackpotBalls.StateMachine.FindStateById(ballState) != null)
				_jackpotBalls.StateMachine.SendEvent(new ParamEvent<string>(ballState));
			else
				_jackpotBalls.StateMachine.SendEvent(new ParamEvent<string>(fallbackState));
		}

		#region Implementation of IPachinkoPinTooltipView

		/// <summary>
		/// Only toggles the tooltip object; the text shown comes from SetTopText and SetBottomText,
		/// which can be called before or after enabling.
		/// </summary>
		public void EnableTooltip()
		{
			_tooltip.Enable();
		}

		/// <summary>
		/// Writes the raw string into the top line; no formatting or plural lookup happens here.
		/// </summary>
		public void SetTopText(string text)
		{
			_txtJackpotsTop.TextRenderer.Text = text;
		}

		public void SetBottomText(string text)
		{
			_txtJackpotsBottom.TextRenderer.Text = text;
		}

		public void DisableTooltip()
		{
			_tooltip.Disable();
		}

		#endregion

		#endregion

		/// <summary>
		/// Starts with an empty handler, so raising it in Dispose never hits a null delegate even
		/// with no subscribers, because outside code cannot remove that initial lambda.
		/// </summary>
		public event Action Disposing = () => { };

		/// <summary>
		/// On explicit disposal the tooltip is disposed first, then subscribers are told, and only
		/// then does the base dispose the scene nodes. Subscribers therefore still run while the
		/// node fields are alive. On finalizer-style disposal only the base runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_tooltip.Dispose();
				Disposing();
			}

			base.Dispose(disposing);
		}
		#region Implementation of IPachinkoTextProvider

		/// <summary>
		/// Gems and coins take a double and format the number with ToShortenedString(4, "#,0");
		/// cards, balls and time units take an int and use plain ToString. In each case Resolve
		/// picks the plural template for the amount, and string.Format drops the formatted number
		/// into that template's {0}.
		/// </summary>
		public string TooltipTextGems(double amount)
		{
			var formatter = _textResolver.InitFromArt(this, "txtTooltip_gems_{0}");
			return string.Format(formatter.Resolve(amount), amount.ToShortenedString(4, "#,0"));
		}

		/// <summary>
		/// Same shape as TooltipTextGems, but with the cards node set and an unshortened integer,
		/// so 1200 becomes "1200" in the chosen template.
		/// </summary>
		public string TooltipTextCards(int amount)
		{
			var formatter = _textResolver.InitFromArt(this, "txtTooltip_cards_{0}");
			return string.Format(formatter.Resolve(amount), amount.ToString());
		}

		/// <summary>
		/// Reads the txtTooltip_balls variants, not the txtBallsStatic_Balls ones that
		/// SetBallsAmount uses; the two sets are separate nodes and can hold different wording.
		/// </summary>
		public string TooltipTextBalls(int amount)
		{
			var formatter = _textResolver.InitFromArt(this, "txtTooltip_balls_{0}");
			return string.Format(formatter.Resolve(amount), amount.ToString());
		}

		public string TooltipTextCoins(double amount)
		{
			var formatter = _textResolver.InitFromArt(this, "txtTooltip_coins_{0}");
			return string.Format(formatter.Resolve(amount), amount.ToShortenedString(4, "#,0"));
		}

		/// <summary>
		/// The three time formatters share the same shape and differ only in the node set: Days,
		/// Hours or Minutes. Each call formats one unit, so a caller that needs a combined duration
		/// must join the pieces itself.
		/// </summary>
		public string TooltipFormatterDays(int amount)
		{
			var formatter = _textResolver.InitFromArt(this, "txtTooltip_Days_{0}");
			return string.Format(formatter.Resolve(amount), amount.ToString());
		}

		public string TooltipFormatterHours(int amount)
		{
			var formatter = _textResolver.InitFromArt(this, "txtTooltip_Hours_{0}");
			return string.Format(formatter.Resolve(amount), amount.ToString());
		}

		public string TooltipFormatterMinutes(int amount)
		{
			var formatter = _textResolver.InitFromArt(this, "txtTooltip_Minutes_{0}");
			return string.Format(formatter.Resolve(amount), amount.ToString());
		}

		/// <summary>
		/// These properties map the text-provider names onto the live node readers at the end of
		/// the class. The Gems, Cards, Balls and Coins templates return the raw "many" variant with
		/// its placeholder unfilled, while the Text methods above pick the variant by count.
		/// </summary>
		public string TooltipJpAndBalls { get => TxtTooltipJackpotAddBallsText; }
		public string TooltipBonanza { get => TxtTooltipMegaBonanzaText; }
		public string TooltipLevelBoom { get => TxtTooltipLevelBoomText; }
		public string TooltipStarDice { get => TxtTooltipStarDiceText; }
		public string TooltipSicBo { get => TxtTooltipSicBoText; }
		public string TooltipWildCard { get => TxtTooltipWildCardText; }
		public string TooltipSkuWon { get => TxtTooltipSkuWonText; }
		public string TooltipTemplateBooster { get => TxtTooltipBoostersText; }
		public string TooltipTemplateGems { get => TxtTooltipGemsManyText; }
		public string TooltipTemplateCards { get => TxtTooltipCardsManyText; }
		public string TooltipTemplateGameMania { get => TxtTooltipGameManiaText; }
		public string TooltipTemplateGameManiaNoName { get => TxtTooltipGameManiaNoNameText; }
		public string TooltipTemplateMiniGame { get => TxtTooltipMiniGameText; }
		public string TooltipTemplateBalls { get => TxtTooltipBallsManyText; }
		public string TooltipTemplateHits { get => TxtTooltipHitsText; }
		public string TooltipTemplateCoins { get => TxtTooltipCoinsManyText; }
		public string TooltipPiggy { get => TxtTooltipPiggyText; }
		public string TooltipLionMiniGame { get => TxtTooltipLionMiniGameText; }
		#endregion

		#region Events accessors
		/// <summary>
		/// Each accessor below posts one fixed event name to one node's state machine. The strings
		/// are the only link to the scene, so a name that does not match is not caught at compile
		/// time.
		/// </summary>
		public void SkusJackpot_StaticJackpot()
		{
			 _skusJackpot.PostStateMachineEvent("staticJackpot");
		}

		/// <summary>
		/// Used by StartUpdateAnim. It addresses the outer widget, so it affects the pin and the
		/// tooltip, which are both children of skusJackpot.
		/// </summary>
		public void SkusJackpot_HideJackpot()
		{
			 _skusJackpot.PostStateMachineEvent("hideJackpot");
		}

		public void SkusJackpot_EmptyJackpot()
		{
			 _skusJackpot.PostStateMachineEvent("emptyJackpot");
		}

		public void SkusPin_StaticSKUsPin()
		{
			_skusPin.PostStateMachineEvent("staticSKUsPin");
		}

		public void SkusPin_WinSKUsPin()
		{
			_skusPin.PostStateMachineEvent("winSKUsPin");
		}

		/// <summary>
		/// Sent by ShowRewardWin only when a ball count is set; SkusPin_WinSKUsPin covers the case
		/// with no balls.
		/// </summary>
		public void SkusPin_WinBallsSKUsPin()
		{
			_skusPin.PostStateMachineEvent("winBallsSKUsPin");
		}

		public void SkusPin_UpdateBallsSKUsPin()
		{
			_skusPin.PostStateMachineEvent("updateBallsSKUsPin");
		}

		/// <summary>
		/// Used by ClosePin. ResetPin leaves this state through staticSKUsPin.
		/// </summary>
		public void SkusPin_ClosedSKUsPin()
		{
			_skusPin.PostStateMachineEvent("closedSKUsPin");
		}

		public void SkusPin_EmptySKUsPin()
		{
			_skusPin.PostStateMachineEvent("emptySKUsPin");
		}

		public void SkusPin_ShowSKUsPin()
		{
			_skusPin.PostStateMachineEvent("showSKUsPin");
		}

		public void JackpotBalls_EmptyJackpotBalls()
		{
			_jackpotBalls.PostStateMachineEvent("emptyJackpotBalls");
		}

		/// <summary>
		/// Posts the same id that SetBallState uses as its static fallback, so this and a failed
		/// lookup in SetBallState end in the same state.
		/// </summary>
		public void JackpotBalls_StaticJackpotBalls3()
		{
			_jackpotBalls.PostStateMachineEvent(BallIconStateDefault);
		}

		/// <summary>
		/// Posts the big-win fallback id that ShowRewardWin reaches when no win state exists for
		/// the current count.
		/// </summary>
		public void JackpotBalls_BigWinJackpotBalls3()
		{
			_jackpotBalls.PostStateMachineEvent(BallWinStateDefault);
		}

		public void JackpotBalls_StaticJackpotBalls2()
		{
			_jackpotBalls.PostStateMachineEvent("staticJackpotBalls_2");
		}

		public void JackpotBalls_BigWinJackpotBalls2()
		{
			_jackpotBalls.PostStateMachineEvent("bigWinJackpotBalls_2");
		}

		public void JackpotBalls_StaticJackpotBalls1()
		{
			_jackpotBalls.PostStateMachineEvent("staticJackpotBalls_1");
		}

		public void JackpotBalls_BigWinJackpotBalls1()
		{
			_jackpotBalls.PostStateMachineEvent("bigWinJackpotBalls_1");
		}

		public void JackpotBalls_StaticBigJackpotBalls()
		{
			_jackpotBalls.PostStateMachineEvent("staticBigJackpotBalls");
		}

		public void JackpotBalls_ShakingBigJackpotBalls()
		{
			_jackpotBalls.PostStateMachineEvent("shakingBigJackpotBalls");
		}

		public void JackpotBalls_AddingBigJackpotBalls()
		{
			_jackpotBalls.PostStateMachineEvent("addingBigJackpotBalls");
		}

		public void JackpotBalls_ReinitBigJackpotBalls()
		{
			_jackpotBalls.PostStateMachineEvent("reinitBigJackpotBalls");
		}

		public void JackpotBalls_BigWinBigJackpotBalls()
		{
			_jackpotBalls.PostStateMachineEvent("bigWinBigJackpotBalls");
		}

		/// <summary>
		/// Sent by SetBallsAmount for a zero count; ResetPin does not undo it when the count is
		/// still zero.
		/// </summary>
		public void JackpotsNumberText_EmptyTxtNumbers()
		{
			_jackpotsNumberText.PostStateMachineEvent("emptyTxtNumbers");
		}

		/// <summary>
		/// Sent by SetBallsAmount and ResetPin whenever a ball count is set, undoing the
		/// hideTxtNumbers that ShowRewardWin posts.
		/// </summary>
		public void JackpotsNumberText_StaticTxtNumbers()
		{
			_jackpotsNumberText.PostStateMachineEvent("staticTxtNumbers");
		}

		public void JackpotsNumberText_ShowCalculateTxtNumbers()
		{
			_jackpotsNumberText.PostStateMachineEvent("showCalculateTxtNumbers");
		}

		public void JackpotsNumberText_FinishCalculateTxtNumbers()
		{
			_jackpotsNumberText.PostStateMachineEvent("finishCalculateTxtNumbers");
		}

		public void JackpotsNumberText_HideTxtNumbers()
		{
			_jackpotsNumberText.PostStateMachineEvent("hideTxtNumbers");
		}

			public void JackpotsNumberText_ShowTxtNumbers()
		{
			_jackpotsNumberText.PostStateMachineEvent("showTxtNumbers");
		}

		public void HitJackpotSound_EmptyHitSound()
		{
			_hitJackpotSound.PostStateMachineEvent("emptyHitSound");
		}

		/// <summary>
		/// The only sound trigger; PlayBallHitSound and BallHit both reach it.
		/// </summary>
		public void HitJackpotSound_PlayHitSound()
		{
			_hitJackpotSound.PostStateMachineEvent("playHitSound");
		}

		/// <summary>
		/// Passed to the tooltip factory in the constructor along with the static variant, so the
		/// tooltip object is expected to choose between the two.
		/// </summary>
		public void JackpotsTooltip_EmptyJackpotTooltip()
		{
			_jackpotsTooltip.PostStateMachineEvent("emptyJackpotTooltip");
		}

		public void JackpotsTooltip_StaticJackpotTooltip()
		{
			_jackpotsTooltip.PostStateMachineEvent("staticJackpotTooltip");
		}
		#endregion

		/// <summary>
		/// Lookups run top-down: each search is scoped to a node found earlier, which is why
		/// skusJackpot must come first and why the two "texts" ids resolve to different containers.
		/// base.InitializeComponents runs only after every field is set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_skusJackpot = _sceneObject.FindById<WidgetNode>("skusJackpot");
			_skusPin = _skusJackpot.FindById<ControlNode>("skusPin");
			_jackpotsTooltip = _skusJackpot.FindById<ControlNode>("jackpotsTooltip");
			_placeJackpotSKUs = _skusPin.FindById<ContainerNode>("placeJackpotSKUs");
			_jackpotBalls = _skusPin.FindById<ControlNode>("jackpotBalls");
			_progress = _skusPin.FindById<ProgressBarNode>("progress");
			_markersPlace = _skusPin.FindById<ContainerNode>("markersPlace");
			// The id here starts with a capital J, unlike the field name; the lookup string must
			// match the scene exactly.
			_jackpotsNumberText = _skusPin.FindById<ControlNode>("JackpotsNumberText");
			_hitJackpotSound = _skusPin.FindById<ControlNode>("hitJackpotSound");
			_txtJackpotsBottom = _jackpotsTooltip.FindById<MultilineBitmapTextNode>("txtJackpotsBottom");
			_txtJackpotsTop = _jackpotsTooltip.FindById<MultilineBitmapTextNode>("txtJackpotsTop");
			// The tooltip-side "texts" container is the parent of every txtTooltip_ node below; it
			// is not the same node as the one found under JackpotsNumberText two lines later.
			_texts = _jackpotsTooltip.FindById<ContainerNode>("texts");
			_txtBallsStatic = _jackpotsNumberText.FindById<BitmapTextNode>("txtBallsStatic");
			_jackpotsNumberTexttexts = _jackpotsNumberText.FindById<ContainerNode>("texts");
			_txtJackpotsNumber = _jackpotsNumberText.FindById<BitmapTextNode>("txtJackpotsNumber");
			_txtAddingJackpotsNumber = _jackpotsNumberText.FindById<BitmapTextNode>("txtAddingJackpotsNumber");
			// The remaining lookups fill the plural and template text nodes. They are never shown
			// directly by this class and serve only as text sources for the resolver and the
			// properties at the end.
			_txtTooltip_piggy = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_piggy");
			_txtTooltip_Hours_one = _texts.FindById<BitmapTextNode>("txtTooltip_Hours_one");
			_txtTooltip_Hours_other = _texts.FindById<BitmapTextNode>("txtTooltip_Hours_other");
			_txtTooltip_Hours_many = _texts.FindById<BitmapTextNode>("txtTooltip_Hours_many");
			_txtTooltip_Hours_few = _texts.FindById<BitmapTextNode>("txtTooltip_Hours_few");
			_txtTooltip_Hours_two = _texts.FindById<BitmapTextNode>("txtTooltip_Hours_two");
			_txtTooltip_Hours_zero = _texts.FindById<BitmapTextNode>("txtTooltip_Hours_zero");
			_txtTooltip_Days_one = _texts.FindById<BitmapTextNode>("txtTooltip_Days_one");
			_txtTooltip_Days_other = _texts.FindById<BitmapTextNode>("txtTooltip_Days_other");
			_txtTooltip_Days_many = _texts.FindById<BitmapTextNode>("txtTooltip_Days_many");
			_txtTooltip_Days_few = _texts.FindById<BitmapTextNode>("txtTooltip_Days_few");
			_txtTooltip_Days_two = _texts.FindById<BitmapTextNode>("txtTooltip_Days_two");
			_txtTooltip_Days_zero = _texts.FindById<BitmapTextNode>("txtTooltip_Days_zero");
			_txtTooltip_Minutes_one = _texts.FindById<BitmapTextNode>("txtTooltip_Minutes_one");
			_txtTooltip_Minutes_other = _texts.FindById<BitmapTextNode>("txtTooltip_Minutes_other");
			_txtTooltip_Minutes_many = _texts.FindById<BitmapTextNode>("txtTooltip_Minutes_many");
			_txtTooltip_Minutes_few = _texts.FindById<BitmapTextNode>("txtTooltip_Minutes_few");
			_txtTooltip_Minutes_two = _texts.FindById<BitmapTextNode>("txtTooltip_Minutes_two");
			_txtTooltip_Minutes_zero = _texts.FindById<BitmapTextNode>("txtTooltip_Minutes_zero");
			_txtTooltip_lionMiniGame = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_lionMiniGame");
			_txtTooltip_megaBonanza = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_megaBonanza");
			_txtTooltip_levelBoom = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_levelBoom");
			_txtTooltip_starDice = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_starDice");
			_txtTooltip_wildCard = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_wildCard");
			_txtTooltip_skuWon = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_skuWon");
			_txtTooltip_sicBo = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_sicBo");
			_txtTooltip_playDeluxeNewPrize = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_playDeluxeNewPrize");
			_txtTooltip_miniGame = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_miniGame");
			_txtTooltip_jackpotAddBalls = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_jackpotAddBalls");
			_txtTooltip_hits = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_hits");
			_txtTooltip_gems_one = _texts.FindById<BitmapTextNode>("txtTooltip_gems_one");
			_txtTooltip_gems_other = _texts.FindById<BitmapTextNode>("txtTooltip_gems_other");
			_txtTooltip_gems_many = _texts.FindById<BitmapTextNode>("txtTooltip_gems_many");
			_txtTooltip_gems_few = _texts.FindById<BitmapTextNode>("txtTooltip_gems_few");
			_txtTooltip_gems_two = _texts.FindById<BitmapTextNode>("txtTooltip_gems_two");
			_txtTooltip_gems_zero = _texts.FindById<BitmapTextNode>("txtTooltip_gems_zero");
			_txtTooltip_gameManiaNoName = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_gameManiaNoName");
			_txtTooltip_gameMania = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_gameMania");
			_txtTooltip_coins_one = _texts.FindById<BitmapTextNode>("txtTooltip_coins_one");
			_txtTooltip_coins_other = _texts.FindById<BitmapTextNode>("txtTooltip_coins_other");
			_txtTooltip_coins_many = _texts.FindById<BitmapTextNode>("txtTooltip_coins_many");
			_txtTooltip_coins_few = _texts.FindById<BitmapTextNode>("txtTooltip_coins_few");
			_txtTooltip_coins_two = _texts.FindById<BitmapTextNode>("txtTooltip_coins_two");
			_txtTooltip_coins_zero = _texts.FindById<BitmapTextNode>("txtTooltip_coins_zero");
			_txtTooltip_cards_one = _texts.FindById<BitmapTextNode>("txtTooltip_cards_one");
			_txtTooltip_cards_other = _texts.FindById<BitmapTextNode>("txtTooltip_cards_other");
			_txtTooltip_cards_many = _texts.FindById<BitmapTextNode>("txtTooltip_cards_many");
			_txtTooltip_cards_few = _texts.FindById<BitmapTextNode>("txtTooltip_cards_few");
			_txtTooltip_cards_two = _texts.FindById<BitmapTextNode>("txtTooltip_cards_two");
			_txtTooltip_cards_zero = _texts.FindById<BitmapTextNode>("txtTooltip_cards_zero");
			_txtTooltip_boosters = _texts.FindById<MultilineBitmapTextNode>("txtTooltip_boosters");
			_txtTooltip_balls_one = _texts.FindById<BitmapTextNode>("txtTooltip_balls_one");
			_txtTooltip_balls_other = _texts.FindById<BitmapTextNode>("txtTooltip_balls_other");
			_txtTooltip_balls_many = _texts.FindById<BitmapTextNode>("txtTooltip_balls_many");
			_txtTooltip_balls_few = _texts.FindById<BitmapTextNode>("txtTooltip_balls_few");
			_txtTooltip_balls_two = _texts.FindById<BitmapTextNode>("txtTooltip_balls_two");
			_txtTooltip_balls_zero = _texts.FindById<BitmapTextNode>("txtTooltip_balls_zero");
			// These six come from the container under JackpotsNumberText and supply the plural
			// label that SetBallsAmount writes into txtBallsStatic.
			_txtBallsStatic_Balls_one = _jackpotsNumberTexttexts.FindById<BitmapTextNode>("txtBallsStatic_Balls_one");
			_txtBallsStatic_Balls_other = _jackpotsNumberTexttexts.FindById<BitmapTextNode>("txtBallsStatic_Balls_other");
			_txtBallsStatic_Balls_many = _jackpotsNumberTexttexts.FindById<BitmapTextNode>("txtBallsStatic_Balls_many");
			_txtBallsStatic_Balls_few = _jackpotsNumberTexttexts.FindById<BitmapTextNode>("txtBallsStatic_Balls_few");
			_txtBallsStatic_Balls_two = _jackpotsNumberTexttexts.FindById<BitmapTextNode>("txtBallsStatic_Balls_two");
			_txtBallsStatic_Balls_zero = _jackpotsNumberTexttexts.FindById<BitmapTextNode>("txtBallsStatic_Balls_zero");

			base.InitializeComponents();
		}

		/// <summary>
		/// Each property reads the node's current visual text on every access instead of caching
		/// it, so any change to the node's text is reflected in the next tooltip built from it.
		/// </summary>
		public string TxtBallsStaticBallsOneText { get => _txtBallsStatic_Balls_one.GetVisualText(); }

		public string TxtBallsStaticBallsOtherText { get => _txtBallsStatic_Balls_other.GetVisualText(); }

		public string TxtBallsStaticBallsManyText { get => _txtBallsStatic_Balls_many.GetVisualText(); }

		public string TxtBallsStaticBallsFewText { get => _txtBallsStatic_Balls_few.GetVisualText(); }

		public string TxtBallsStaticBallsTwoText { get => _txtBallsStatic_Balls_two.GetVisualText(); }

		public string TxtBallsStaticBallsZeroText { get => _txtBallsStatic_Balls_zero.GetVisualText(); }

		/// <summary>
		/// Returned unchanged through TooltipPiggy; no amount is formatted into it here.
		/// </summary>
		public string TxtTooltipPiggyText { get => _txtTooltip_piggy.GetVisualText(); }

		public string TxtTooltipHoursOneText { get => _txtTooltip_Hours_one.GetVisualText(); }

		public string TxtTooltipHoursOtherText { get => _txtTooltip_Hours_other.GetVisualText(); }

		public string TxtTooltipHoursManyText { get => _txtTooltip_Hours_many.GetVisualText(); }

		public string TxtTooltipHoursFewText { get => _txtTooltip_Hours_few.GetVisualText(); }

		public string TxtTooltipHoursTwoText { get => _txtTooltip_Hours_two.GetVisualText(); }

		public string TxtTooltipHoursZeroText { get => _txtTooltip_Hours_zero.GetVisualText(); }

		public string TxtTooltipDaysOneText { get => _txtTooltip_Days_one.GetVisualText(); }

		public string TxtTooltipDaysOtherText { get => _txtTooltip_Days_other.GetVisualText(); }

		public string TxtTooltipDaysManyText { get => _txtTooltip_Days_many.GetVisualText(); }

		public string TxtTooltipDaysFewText { get => _txtTooltip_Days_few.GetVisualText(); }

		public string TxtTooltipDaysTwoText { get => _txtTooltip_Days_two.GetVisualText(); }

		public string TxtTooltipDaysZeroText { get => _txtTooltip_Days_zero.GetVisualText(); }

		public string TxtTooltipMinutesOneText { get => _txtTooltip_Minutes_one.GetVisualText(); }

		public string TxtTooltipMinutesOtherText { get => _txtTooltip_Minutes_other.GetVisualText(); }

		public string TxtTooltipMinutesManyText { get => _txtTooltip_Minutes_many.GetVisualText(); }

		public string TxtTooltipMinutesFewText { get => _txtTooltip_Minutes_few.GetVisualText(); }

		public string TxtTooltipMinutesTwoText { get => _txtTooltip_Minutes_two.GetVisualText(); }

		public string TxtTooltipMinutesZeroText { get => _txtTooltip_Minutes_zero.GetVisualText(); }

		/// <summary>
		/// The single-variant tooltip texts from here down are exposed through the Tooltip*
		/// properties unchanged; only the plural sets go through the resolver.
		/// </summary>
		public string TxtTooltipLionMiniGameText { get => _txtTooltip_lionMiniGame.GetVisualText(); }

		public string TxtTooltipMegaBonanzaText { get => _txtTooltip_megaBonanza.GetVisualText(); }

		public string TxtTooltipLevelBoomText { get => _txtTooltip_levelBoom.GetVisualText(); }

		public string TxtTooltipStarDiceText { get => _txtTooltip_starDice.GetVisualText(); }

		public string TxtTooltipWildCardText { get => _txtTooltip_wildCard.GetVisualText(); }

		public string TxtTooltipSkuWonText { get => _txtTooltip_skuWon.GetVisualText(); }

		public string TxtTooltipSicBoText { get => _txtTooltip_sicBo.GetVisualText(); }

		/// <summary>
		/// Unlike its neighbours, this text has no Tooltip* property mapped to it in the provider
		/// section above.
		/// </summary>
		public string TxtTooltipPlayDeluxeNewPrizeText { get => _txtTooltip_playDeluxeNewPrize.GetVisualText(); }

		public string TxtTooltipMiniGameText { get => _txtTooltip_miniGame.GetVisualText(); }

		public string TxtTooltipJackpotAddBallsText { get => _txtTooltip_jackpotAddBalls.GetVisualText(); }

		public string TxtTooltipHitsText { get => _txtTooltip_hits.GetVisualText(); }

		public string TxtTooltipGemsOneText { get => _txtTooltip_gems_one.GetVisualText(); }

		public string TxtTooltipGemsOtherText { get => _txtTooltip_gems_other.GetVisualText(); }

		/// <summary>
		/// TooltipTemplateGems returns this "many" variant as its raw template, placeholder
		/// included.
		/// </summary>
		public string TxtTooltipGemsManyText { get => _txtTooltip_gems_many.GetVisualText(); }

		public string TxtTooltipGemsFewText { get => _txtTooltip_gems_few.GetVisualText(); }

		public string TxtTooltipGemsTwoText { get => _txtTooltip_gems_two.GetVisualText(); }

		public string TxtTooltipGemsZeroText { get => _txtTooltip_gems_zero.GetVisualText(); }

		public string TxtTooltipGameManiaNoNameText { get => _txtTooltip_gameManiaNoName.GetVisualText(); }

		public string TxtTooltipGameManiaText { get => _txtTooltip_gameMania.GetVisualText(); }

		public string TxtTooltipCoinsOneText { get => _txtTooltip_coins_one.GetVisualText(); }

		public string TxtTooltipCoinsOtherText { get => _txtTooltip_coins_other.GetVisualText(); }

		public string TxtTooltipCoinsManyText { get => _txtTooltip_coins_many.GetVisualText(); }

		public string TxtTooltipCoinsFewText { get => _txtTooltip_coins_few.GetVisualText(); }

		public string TxtTooltipCoinsTwoText { get => _txtTooltip_coins_two.GetVisualText(); }

		public string TxtTooltipCoinsZeroText { get => _txtTooltip_coins_zero.GetVisualText(); }

		public string TxtTooltipCardsOneText { get => _txtTooltip_cards_one.GetVisualText(); }

		public string TxtTooltipCardsOtherText { get => _txtTooltip_cards_other.GetVisualText(); }

		public string TxtTooltipCardsManyText { get => _txtTooltip_cards_many.GetVisualText(); }

		public string TxtTooltipCardsFewText { get => _txtTooltip_cards_few.GetVisualText(); }

		public string TxtTooltipCardsTwoText { get => _txtTooltip_cards_two.GetVisualText(); }

		public string TxtTooltipCardsZeroText { get => _txtTooltip_cards_zero.GetVisualText(); }

		public string TxtTooltipBoostersText { get => _txtTooltip_boosters.GetVisualText(); }

		public string TxtTooltipBallsOneText { get => _txtTooltip_balls_one.GetVisualText(); }

		public string TxtTooltipBallsOtherText { get => _txtTooltip_balls_other.GetVisualText(); }

		/// <summary>
		/// TooltipTemplateBalls returns this "many" variant, while TooltipTextBalls picks among all
		/// six ball variants by count.
		/// </summary>
		public string TxtTooltipBallsManyText { get => _txtTooltip_balls_many.GetVisualText(); }

		public string TxtTooltipBallsFewText { get => _txtTooltip_balls_few.GetVisualText(); }

		public string TxtTooltipBallsTwoText { get => _txtTooltip_balls_two.GetVisualText(); }

		/// <summary>
		/// The "zero" variant is only reachable through the resolver or this property;
		/// SetBallsAmount never resolves text for zero, since it takes the empty branch instead.
		/// </summary>
		public string TxtTooltipBallsZeroText { get => _txtTooltip_balls_zero.GetVisualText(); }

	}
}
