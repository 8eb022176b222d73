/*
 * Drives a big jackpot pin widget loaded from a V3 scene. Presenters call its view methods, which
 * either write text into bitmap text nodes or post named events to the state machines of the nodes
 * found in InitializeComponents. Those node fields must be filled before the constructor body
 * runs, because it immediately hooks event filters on two of them and posts the first number-text
 * state. Two scene events feed back into the class: the end of the shaking animation clears the
 * _isShaking guard that AnimatePin checks, and the start of number calculation raises
 * AddAnimationStarted. Ball counts either jump straight to the new value or go through the
 * balls-add animator, which is built with this pin as its target.
 */
using SF.Common;
using SF.Common.UI;

using ContentSystem.Scenes;

using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Events.Filters;
using Monosyne.Components;

using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Pachinko.API.Tooltip.Config;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Localization.API.PluralText;

using System;

namespace BRITEVEX.Pachinko.View.Pins {
	/// <summary>
	/// Ties the control to a V3 scene resource; the node ids searched in InitializeComponents are
	/// expected in that scene, so renaming a node in the art needs the matching id string here
	/// changed too.
	/// </summary>
	[SceneResourceAttribute( "Pachinko/sceneBigSKUsPin.object", ScreenConstructor.CreateAndLoadArt, SceneVersion.V3 )]
	public class PachinkoGameJackpotPin : UIControlV3, IPachinkoJackpotPinView, IProgressPinView, IPresenterView, IPachinkoPinTooltipView, IPachinkoTextProvider {
		/// <summary>
		/// Both events start with an empty handler, so Dispose and the constructor's event filter
		/// can raise them without a null check even when nobody has subscribed.
		/// </summary>
		public event Action Disposing = () => { };
		public event Action AddAnimationStarted = () => { };

		/// <summary>
		/// Tooltip controller built over the big jackpot widget; it starts disabled, stays so until
		/// EnableTooltip, and is disabled again on dispose.
		/// </summary>
		readonly IPachinkoPinTooltip _tooltip;
		/// <summary>
		/// Plays a count increase; created from this pin in the constructor and disposed together
		/// with it.
		/// </summary>
		readonly PachinkoJackpotBallsAddAnimator _addBallsAnimator;
		/// <summary>
		/// Assigned last in the constructor, so the counted tooltip text methods can only resolve
		/// text once construction has finished.
		/// </summary>
		readonly IPluralTextResolver _textResolver;
		/// <summary>
		/// True from the moment AnimatePin posts the shaking event until the jackpot balls node
		/// reports AnimationShakingFinished; while it is set, further hits do not restart the
		/// shake.
		/// </summary>
		bool _isShaking;

		/// <summary>
		/// Hooks scene feedback first, then builds the helpers. The filters are attached to node
		/// fields, so InitializeComponents must already have assigned them when this body runs; a
		/// null field would make the first filter hookup throw.
		/// </summary>
		public PachinkoGameJackpotPin( ContainerNode rootNode, IHierarchicContentManager contentManager, PachinkoJackpotBallsAddAnimator.Factory ballsAdderFactory, PachinkoPinTooltip.Factory tooltipFactory, IPluralTextResolver textResolver ) : base( rootNode, contentManager ) {
			// Clears the shake guard when the shaking animation ends, which lets the next
			// AnimatePin call shake again.
			_jackpotBalls.EventFilters.Add( new EventFilterByEventName( "AnimationShakingFinished", () => _isShaking = false ) );
			// AddAnimationStarted is raised from here, when the number text node reports
			// StartedCalculateNumbers, and not from StartAddAnimation itself.
			_jackpotsNumberText.EventFilters.Add( new EventFilterByEventName( "StartedCalculateNumbers", () => AddAnimationStarted() ) );
			_addBallsAnimator = ballsAdderFactory( this );
			// Puts the number text into its static state before any amount is shown.
			JackpotsNumberText_StaticTxtNumbers();
			// The two tooltip state helpers are handed over as delegates that post the static and
			// empty states of the tooltip node.
			_tooltip = tooltipFactory( _bigSKUsJackpot, JackpotsTooltip_StaticJackpotTooltip, JackpotsTooltip_EmptyJackpotTooltip );
			// Starts disabled; only EnableTooltip turns it on.
			_tooltip.Disable();
			_textResolver = textResolver;
		}

		/// <summary>
		/// Managed teardown runs only when disposing is true: the tooltip is disabled, the animator
		/// disposed, then Disposing is raised, all before base.Dispose runs.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				_tooltip.Disable();
				_addBallsAnimator.Dispose();
				Disposing();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Shows an amount at once: puts the balls node in its static state and writes the number
		/// as plain digits, so 1250 becomes "1250" with no grouping, unlike the shortened amounts
		/// in the tooltips.
		/// </summary>
		public void SetBallsAmount( int amount ) {
			JackpotBalls_StaticBigJackpotBalls();
			_txtJackpotsNumber.TextRenderer.Text = amount.ToString();
		}

		/// <summary>
		/// The marker becomes a child of the markers container, and ResetMarkers later disposes it,
		/// so a caller must not reuse a marker after a reset.
		/// </summary>
		public void SetMarker( AbstractNode marker ) {
			_markersPlace.AddChild( marker );
		}

		/// <summary>
		/// Removes and disposes every child of the markers container in one call.
		/// </summary>
		public void ResetMarkers() {
			_markersPlace.RemoveAllChildren( ComponentRemoveMode.Dispose );
		}

		public void PlayBallHitSound() {
		}

		/// <summary>
		/// A normal hit and a winning hit (ShowWinningBallHit) take the same path through
		/// AnimatePin.
		/// </summary>
		public void BallHit() {
			AnimatePin();
		}

		/// <summary>
		/// Writes the value straight into the progress bar's numeric model; nothing here clamps it,
		/// so the accepted range is whatever the bar itself allows.
		/// </summary>
		public void SetProgressValue( float progress ) {
			_progress.Numeric.Value = progress;
		}

		/// <summary>
		/// Posts the show-pin event on every hit but the shake only when no shake is running.
		/// Example: three hits in quick succession post showBigSKUsPin three times and
		/// shakingBigJackpotBalls once; a fourth hit after AnimationShakingFinished shakes again.
		/// </summary>
		private void AnimatePin() {
			BigSKUsPin_ShowBigSKUsPin();
			if( !_isShaking ) {
				JackpotBalls_ShakingBigJackpotBalls();
				_isShaking = true;
			}
		}

		public void ShowWinningBallHit() {
			AnimatePin();
		}

		/// <summary>
		/// Switches balls and pin to their win states and hides the number text; ResetPin brings
		/// the number text back.
		/// </summary>
		public void ShowRewardWin() {
			JackpotBalls_BigWinBigJackpotBalls();
			BigSKUsPin_WinBallsBigSKUsPin();
			JackpotsNumberText_HideTxtNumbers();
		}

		/// <summary>
		/// Puts the pin into its adding-balls state, shows the number text again and reinitialises
		/// the balls, reversing what ShowRewardWin changed.
		/// </summary>
		public void ResetPin() {
			BigSKUsPin_AddingBallsBigSKUsPin();
			JackpotsNumberText_ShowTxtNumbers();
			JackpotBalls_ReinitBigJackpotBalls();
		}

		public void ClosePin() {
		}

		/// <summary>
		/// Moves the number text to its calculating state; AddAnimationStarted follows only once
		/// that node reports StartedCalculateNumbers, as wired in the constructor.
		/// </summary>
		public void StartAddAnimation() {
			JackpotsNumberText_ShowCalculateTxtNumbers();
			BigSKUsPin_AddingBallsBigSKUsPin();
			JackpotBalls_AddingBigJackpotBalls();
		}

		/// <summary>
		/// Writes the main number exactly as given, unlike SetBallsAmount, which also resets the
		/// balls state.
		/// </summary>
		public void SetAmountText( string text ) {
			_txtJackpotsNumber.TextRenderer.Text = text;
		}

		/// <summary>
		/// Fills the separate number node that is used while balls are being added.
		/// </summary>
		public void SetAddAmountText( string text ) {
			_txtAddingJackpotsNumber.TextRenderer.Text = text;
		}

		/// <summary>
		/// Only increases are animated. Example: 5 to 8 starts the animator from 5 to 8, while 8 to
		/// 5 or 5 to 5 calls SetBallsAmount(5) and the number jumps with no animation.
		/// </summary>
		public void UpdateAmount( int currentAmount, int newAmount ) {
			if( currentAmount < newAmount )
				_addBallsAnimator.Start( currentAmount, newAmount );
			else
				SetBallsAmount( newAmount );
		}

		/// <summary>
		/// Hide and Show act on the whole jackpot widget, which also contains the tooltip node.
		/// </summary>
		public void Hide() {
			BigSKUsJackpot_HideBigJackpot();
		}

		public void Show() {
			BigSKUsJackpot_ShowBigJackpot();
		}

		public void EnableTooltip() {
			_tooltip.Enable();
		}

		public void DisableTooltip() {
			_tooltip.Disable();
		}

		/// <summary>
		/// Top and bottom tooltip lines are set as given; both nodes sit inside the tooltip node,
		/// not the pin.
		/// </summary>
		public void SetTopText( string text ) {
			_txtJackpotsTop.TextRenderer.Text = text;
		}

		public void SetBottomText( string text ) {
			_txtJackpotsBottom.TextRenderer.Text = text;
		}

		#region ILocalizedDataProvider

		/// <summary>
		/// Counted tooltip text. The resolver gets this pin as the text source and a key pattern
		/// whose {0} lines up with the _one, _two, _few, _many, _other and _zero suffixes of the
		/// scene text nodes. It picks a template for the amount, and that template then serves as
		/// the format string. A brace placeholder beyond {0} in the art text would make
		/// string.Format throw. Doubles go through ToShortenedString(4, "#,0").
		/// </summary>
		public string TooltipTextGems( double amount ) {
			return string.Format( _textResolver.InitFromArt( this, "txtTooltip_gems_{0}" ).Resolve( amount ), amount.ToShortenedString( 4, "#,0" ) );
		}
		/// <summary>
		/// Same scheme with an int, so the count is inserted as plain digits from ToString.
		/// </summary>
		public string TooltipTextCards( int amount ) {
			return string.Format( _textResolver.InitFromArt( this, "txtTooltip_cards_{0}" ).Resolve( amount ), amount.ToString() );
		}
		public string TooltipTextBalls( int amount ) {
			return string.Format( _textResolver.InitFromArt( this, "txtTooltip_balls_{0}" ).Resolve( amount ), amount.ToString() );
		}
		public string TooltipTextCoins( double amount ) {
			return string.Format( _textResolver.InitFromArt( this, "txtTooltip_coins_{0}" ).Resolve( amount ), amount.ToShortenedString( 4, "#,0" ) );
		}

		/// <summary>
		/// Duration parts use the same plural scheme with the capitalised Days, Hours and Minutes
		/// node names, one call per unit.
		/// </summary>
		public string TooltipFormatterDays( int amount ) {
			return string.Format( _textResolver.InitFromArt( this, "txtTooltip_Days_{0}" ).Resolve( amount ), amount.ToString() );
		}
		public string TooltipFormatterHours( int amount ) {
			return string.Format( _textResolver.InitFromArt( this, "txtTooltip_Hours_{0}" ).Resolve( amount ), amount.ToString() );
		}
		public string TooltipFormatterMinutes( int amount ) {
			return string.Format( _textResolver.InitFromArt( this, "txtTooltip_Minutes_{0}" ).Resolve( amount ), amount.ToString() );
		}

		/// <summary>
		/// The fixed tooltip strings below are read from scene text nodes through GetVisualText on
		/// each access; this class caches none of them.
		/// </summary>
		public string TooltipJpAndBalls {
			get {
				return TxtTooltipJackpotAddBallsText;
			}
		}
		public string TooltipBonanza {
			get {
				return TxtTooltipMegaBonanzaText;
			}
		}
		public string TooltipLevelBoom {
			get {
				return TxtTooltipLevelBoomText;
			}
		}
		public string TooltipStarDice {
			get {
				return TxtTooltipStarDiceText;
			}
		}
		public string TooltipSicBo {
			get {
				return TxtTooltipSicBoText;
			}
		}
		public string TooltipWildCard {
			get {
				return TxtTooltipWildCardText;
			}
		}
		public string TooltipSkuWon {
			get {
				return TxtTooltipSkuWonText;
			}
		}
		public string TooltipTemplateBooster {
			get {
				return TxtTooltipBoostersText;
			}
		}
		/// <summary>
		/// The gems, cards, balls and coins template properties return the many plural variant
		/// instead of resolving a form by count.
		/// </summary>
		public string TooltipTemplateGems {
			get {
				return TxtTooltipGemsManyText;
			}
		}
		public string TooltipTemplateCards {
			get {
				return TxtTooltipCardsManyText;
			}
		}
		public string TooltipTemplateGameMania {
			get {
				return TxtTooltipGameManiaText;
			}
		}
		public string TooltipTemplateGameManiaNoName {
			get {
				return TxtTooltipGameManiaNoNameText;
			}
		}
		public string TooltipTemplateMiniGame {
			get {
				return TxtTooltipMiniGameText;
			}
		}
		public string TooltipTemplateBalls {
			get {
				return TxtTooltipBallsManyText;
			}
		}
		public string TooltipTemplateHits {
			get {
				return TxtTooltipHitsText;
			}
		}
		public string TooltipTemplateCoins {
			get {
				return TxtTooltipCoinsManyText;
			}
		}
		public string TooltipPiggy {
			get {
				return TxtTooltipPiggyText;
			}
		}
		public string TooltipLionMiniGame {
			get {
				return TxtTooltipLionMiniGameText;
			}
		}
		#endregion ILocalizedDataProvider

		#region SceneObjects

		/// <summary>
		/// Node references filled by InitializeComponents; as public fields they can be reached by
		/// any code that holds the pin.
		/// </summary>
		public WidgetNode _bigSKUsJackpot;
		public ControlNode _bigSKUsPin;
		public ControlNode _jackpotsTooltip;
		public ContainerNode _placeJackpotSKUs;
		public ControlNode _jackpotBalls;
		public ProgressBarNode _progress;
		public ContainerNode _markersPlace;
		public ControlNode _jackpotsNumberText;

		/// <summary>
		/// Each helper posts one named event to a node's state machine. The event strings must
		/// match the state machines in the scene art, and the view methods above combine several
		/// helpers for each visual step.
		/// </summary>
		public void BigSKUsJackpot_StaticBigJackpot() {
			_bigSKUsJackpot.PostStateMachineEvent( "staticBigJackpot" );
		}

		public void BigSKUsJackpot_HideBigJackpot() {
			_bigSKUsJackpot.PostStateMachineEvent( "hideBigJackpot" );
		}

		public void BigSKUsJackpot_ShowBigJackpot() {
			_bigSKUsJackpot.PostStateMachineEvent( "showBigJackpot" );
		}

		public void BigSKUsJackpot_EmptyBigJackpot() {
			_bigSKUsJackpot.PostStateMachineEvent( "emptyBigJackpot" );
		}

		public void BigSKUsPin_StaticBigSKUsPin() {
			_bigSKUsPin.PostStateMachineEvent( "staticBigSKUsPin" );
		}

		public void BigSKUsPin_ShowBigSKUsPin() {
			_bigSKUsPin.PostStateMachineEvent( "showBigSKUsPin" );
		}

		public void BigSKUsPin_AddingBallsBigSKUsPin() {
			_bigSKUsPin.PostStateMachineEvent( "addingBallsBigSKUsPin" );
		}

		public void BigSKUsPin_WinBallsBigSKUsPin() {
			_bigSKUsPin.PostStateMachineEvent( "winBallsBigSKUsPin" );
		}

		public void BigSKUsPin_EmptyBigSKUsPin() {
			_bigSKUsPin.PostStateMachineEvent( "emptyBigSKUsPin" );
		}

		public void JackpotBalls_EmptyJackpotBalls() {
			_jackpotBalls.PostStateMachineEvent( "emptyJackpotBalls" );
		}

		public void JackpotBalls_StaticJackpotBalls3() {
			_jackpotBalls.PostStateMachineEvent( "staticJackpotBalls_3" );
		}

		public void JackpotBalls_BigWinJackpotBalls3() {
			_jackpotBalls.PostStateMachineEvent( "bigWinJackpotBalls_3" );
		}

		public void JackpotBalls_StaticJackpotBalls2() {
			_jackpotBalls.PostStateMachineEvent( "staticJackpotBalls_2" );
		}

		public void JackpotBalls_BigWinJackpotBalls2() {
			_jackpotBalls.PostStateMachineEvent( "bigWinJackpotBalls_2" );
		}

		public void JackpotBalls_StaticJackpotBalls1() {
			_jackpotBalls.PostStateMachineEvent( "staticJackpotBalls_1" );
		}

		public void JackpotBalls_BigWinJackpotBalls1() {
			_jackpotBalls.PostStateMachineEvent( "bigWinJackpotBalls_1" );
		}

		public void JackpotBalls_StaticBigJackpotBalls() {
			_jackpotBalls.PostStateMachineEvent( "staticBigJackpotBalls" );
		}

		public void JackpotBalls_ShakingBigJackpotBalls() {
			_jackpotBalls.PostStateMachineEvent( "shakingBigJackpotBalls" );
		}

		public void JackpotBalls_AddingBigJackpotBalls() {
			_jackpotBalls.PostStateMachineEvent( "addingBigJackpotBalls" );
		}

		public void JackpotBalls_ReinitBigJackpotBalls() {
			_jackpotBalls.PostStateMachineEvent( "reinitBigJackpotBalls" );
		}

		public void JackpotBalls_BigWinBigJackpotBalls() {
			_jackpotBalls.PostStateMachineEvent( "bigWinBigJackpotBalls" );
		}

		public void JackpotsNumberText_EmptyTxtNumbers() {
			_jackpotsNumberText.PostStateMachineEvent( "emptyTxtNumbers" );
		}

		public void JackpotsNumberText_StaticTxtNumbers() {
			_jackpotsNumberText.PostStateMachineEvent( "staticTxtNumbers" );
		}

		public void JackpotsNumberText_ShowCalculateTxtNumbers() {
			_jackpotsNumberText.PostStateMachineEvent( "showCalculateTxtNumbers" );
		}

		public void JackpotsNumberText_FinishCalculateTxtNumbers() {
			_jackpotsNumberText.PostStateMachineEvent( "finishCalculateTxtNumbers" );
		}

		public void JackpotsNumberText_HideTxtNumbers() {
			_jackpotsNumberText.PostStateMachineEvent( "hideTxtNumbers" );
		}

		public void JackpotsNumberText_ShowTxtNumbers() {
			_jackpotsNumberText.PostStateMachineEvent( "showTxtNumbers" );
		}

		/// <summary>
		/// These two are passed to the tooltip as delegates in the constructor and are not called
		/// directly in this class.
		/// </summary>
		public void JackpotsTooltip_EmptyJackpotTooltip() {
			_jackpotsTooltip.PostStateMachineEvent( "emptyJackpotTooltip" );
		}

		public void JackpotsTooltip_StaticJackpotTooltip() {
			_jackpotsTooltip.PostStateMachineEvent( "staticJackpotTooltip" );
		}
		/// <summary>
		/// Text nodes; each counted group has one node per suffix: one, other, many, few, two and
		/// zero.
		/// </summary>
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
		#endregion SceneObjects
		/// <summary>
		/// Looks nodes up parent first, since each FindById searches below a node assigned earlier;
		/// moving a lookup above its parent's would call FindById on a null reference. Two
		/// containers share the id "texts", and scoping the searches to the tooltip node and to the
		/// number text node is what tells them apart. base.InitializeComponents is called only
		/// after all lookups.
		/// </summary>
		protected override void InitializeComponents() {
			_bigSKUsJackpot = _sceneObject.FindById<WidgetNode>( "bigSKUsJackpot" );
			_bigSKUsPin = _bigSKUsJackpot.FindById<ControlNode>( "bigSKUsPin" );
			_jackpotsTooltip = _bigSKUsJackpot.FindById<ControlNode>( "jackpotsTooltip" );
			_placeJackpotSKUs = _bigSKUsPin.FindById<ContainerNode>( "placeJackpotSKUs" );
			_jackpotBalls = _bigSKUsPin.FindById<ControlNode>( "jackpotBalls" );
			_progress = _bigSKUsPin.FindById<ProgressBarNode>( "progress" );
			_markersPlace = _bigSKUsPin.FindById<ContainerNode>( "markersPlace" );
			_jackpotsNumberText = _bigSKUsPin.FindById<ControlNode>( "JackpotsNumberText" );
			_txtJackpotsBottom = _jackpotsTooltip.FindById<MultilineBitmapTextNode>( "txtJackpotsBottom" );
			_txtJackpotsTop = _jackpotsTooltip.FindById<MultilineBitmapTextNode>( "txtJackpotsTop" );
			_texts = _jackpotsTooltip.FindById<ContainerNode>( "texts" );
			_txtBallsStatic = _jackpotsNumberText.FindById<BitmapTextNode>( "txtBallsStatic" );
			// Second "texts" container, found under the number text node rather than under the
			// tooltip node.
			_jackpotsNumberTexttexts = _jackpotsNumberText.FindById<ContainerNode>( "texts" );
			_txtJackpotsNumber = _jackpotsNumberText.FindById<BitmapTextNode>( "txtJackpotsNumber" );
			_txtAddingJackpotsNumber = _jackpotsNumberText.FindById<BitmapTextNode>( "txtAddingJackpotsNumber" );
			// Every tooltip text node from here on is searched inside the tooltip's "texts"
			// container.
			_txtTooltip_piggy = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_piggy" );
			_txtTooltip_Hours_one = _texts.FindById<BitmapTextNode>( "txtTooltip_Hours_one" );
			_txtTooltip_Hours_other = _texts.FindById<BitmapTextNode>( "txtTooltip_Hours_other" );
			_txtTooltip_Hours_many = _texts.FindById<BitmapTextNode>( "txtTooltip_Hours_many" );
			_txtTooltip_Hours_few = _texts.FindById<BitmapTextNode>( "txtTooltip_Hours_few" );
			_txtTooltip_Hours_two = _texts.FindById<BitmapTextNode>( "txtTooltip_Hours_two" );
			_txtTooltip_Hours_zero = _texts.FindById<BitmapTextNode>( "txtTooltip_Hours_zero" );
			_txtTooltip_Days_one = _texts.FindById<BitmapTextNode>( "txtTooltip_Days_one" );
			_txtTooltip_Days_other = _texts.FindById<BitmapTextNode>( "txtTooltip_Days_other" );
			_txtTooltip_Days_many = _texts.FindById<BitmapTextNode>( "txtTooltip_Days_many" );
			_txtTooltip_Days_few = _texts.FindById<BitmapTextNode>( "txtTooltip_Days_few" );
			_txtTooltip_Days_two = _texts.FindById<BitmapTextNode>( "txtTooltip_Days_two" );
			_txtTooltip_Days_zero = _texts.FindById<BitmapTextNode>( "txtTooltip_Days_zero" );
			_txtTooltip_Minutes_one = _texts.FindById<BitmapTextNode>( "txtTooltip_Minutes_one" );
			_txtTooltip_Minutes_other = _texts.FindById<BitmapTextNode>( "txtTooltip_Minutes_other" );
			_txtTooltip_Minutes_many = _texts.FindById<BitmapTextNode>( "txtTooltip_Minutes_many" );
			_txtTooltip_Minutes_few = _texts.FindById<BitmapTextNode>( "txtTooltip_Minutes_few" );
			_txtTooltip_Minutes_two = _texts.FindById<BitmapTextNode>( "txtTooltip_Minutes_two" );
			_txtTooltip_Minutes_zero = _texts.FindById<BitmapTextNode>( "txtTooltip_Minutes_zero" );
			_txtTooltip_lionMiniGame = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_lionMiniGame" );
			_txtTooltip_megaBonanza = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_megaBonanza" );
			_txtTooltip_levelBoom = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_levelBoom" );
			_txtTooltip_starDice = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_starDice" );
			_txtTooltip_wildCard = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_wildCard" );
			_txtTooltip_skuWon = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_skuWon" );
			_txtTooltip_sicBo = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_sicBo" );
			_txtTooltip_playDeluxeNewPrize = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_playDeluxeNewPrize" );
			_txtTooltip_miniGame = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_miniGame" );
			_txtTooltip_jackpotAddBalls = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_jackpotAddBalls" );
			_txtTooltip_hits = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_hits" );
			_txtTooltip_gems_one = _texts.FindById<BitmapTextNode>( "txtTooltip_gems_one" );
			_txtTooltip_gems_other = _texts.FindById<BitmapTextNode>( "txtTooltip_gems_other" );
			_txtTooltip_gems_many = _texts.FindById<BitmapTextNode>( "txtTooltip_gems_many" );
			_txtTooltip_gems_few = _texts.FindById<BitmapTextNode>( "txtTooltip_gems_few" );
			_txtTooltip_gems_two = _texts.FindById<BitmapTextNode>( "txtTooltip_gems_two" );
			_txtTooltip_gems_zero = _texts.FindById<BitmapTextNode>( "txtTooltip_gems_zero" );
			_txtTooltip_gameManiaNoName = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_gameManiaNoName" );
			_txtTooltip_gameMania = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_gameMania" );
			_txtTooltip_coins_one = _texts.FindById<BitmapTextNode>( "txtTooltip_coins_one" );
			_txtTooltip_coins_other = _texts.FindById<BitmapTextNode>( "txtTooltip_coins_other" );
			_txtTooltip_coins_many = _texts.FindById<BitmapTextNode>( "txtTooltip_coins_many" );
			_txtTooltip_coins_few = _texts.FindById<BitmapTextNode>( "txtTooltip_coins_few" );
			_txtTooltip_coins_two = _texts.FindById<BitmapTextNode>( "txtTooltip_coins_two" );
			_txtTooltip_coins_zero = _texts.FindById<BitmapTextNode>( "txtTooltip_coins_zero" );
			_txtTooltip_cards_one = _texts.FindById<BitmapTextNode>( "txtTooltip_cards_one" );
			_txtTooltip_cards_other = _texts.FindById<BitmapTextNode>( "txtTooltip_cards_other" );
			_txtTooltip_cards_many = _texts.FindById<BitmapTextNode>( "txtTooltip_cards_many" );
			_txtTooltip_cards_few = _texts.FindById<BitmapTextNode>( "txtTooltip_cards_few" );
			_txtTooltip_cards_two = _texts.FindById<BitmapTextNode>( "txtTooltip_cards_two" );
			_txtTooltip_cards_zero = _texts.FindById<BitmapTextNode>( "txtTooltip_cards_zero" );
			_txtTooltip_boosters = _texts.FindById<MultilineBitmapTextNode>( "txtTooltip_boosters" );
			_txtTooltip_balls_one = _texts.FindById<BitmapTextNode>( "txtTooltip_balls_one" );
			_txtTooltip_balls_other = _texts.FindById<BitmapTextNode>( "txtTooltip_balls_other" );
			_txtTooltip_balls_many = _texts.FindById<BitmapTextNode>( "txtTooltip_balls_many" );
			_txtTooltip_balls_few = _texts.FindById<BitmapTextNode>( "txtTooltip_balls_few" );
			_txtTooltip_balls_two = _texts.FindById<BitmapTextNode>( "txtTooltip_balls_two" );
			_txtTooltip_balls_zero = _texts.FindById<BitmapTextNode>( "txtTooltip_balls_zero" );
			// The static balls label forms come from the number text's own "texts" container, not
			// from the tooltip one.
			_txtBallsStatic_Balls_one = _jackpotsNumberTexttexts.FindById<BitmapTextNode>( "txtBallsStatic_Balls_one" );
			_txtBallsStatic_Balls_other = _jackpotsNumberTexttexts.FindById<BitmapTextNode>( "txtBallsStatic_Balls_other" );
			_txtBallsStatic_Balls_many = _jackpotsNumberTexttexts.FindById<BitmapTextNode>( "txtBallsStatic_Balls_many" );
			_txtBallsStatic_Balls_few = _jackpotsNumberTexttexts.FindById<BitmapTextNode>( "txtBallsStatic_Balls_few" );
			_txtBallsStatic_Balls_two = _jackpotsNumberTexttexts.FindById<BitmapTextNode>( "txtBallsStatic_Balls_two" );
			_txtBallsStatic_Balls_zero = _jackpotsNumberTexttexts.FindById<BitmapTextNode>( "txtBallsStatic_Balls_zero" );
			base.InitializeComponents();
		}
		/// <summary>
		/// Plural forms of the static balls label, read from their scene nodes on each access.
		/// </summary>
		public string TxtBallsStaticBallsOneText {
			get {
				return _txtBallsStatic_Balls_one.GetVisualText();
			}
		}
		public string TxtBallsStaticBallsOtherText {
			get {
				return _txtBallsStatic_Balls_other.GetVisualText();
			}
		}
		public string TxtBallsStaticBallsManyText {
			get {
				return _txtBallsStatic_Balls_many.GetVisualText();
			}
		}
		public string TxtBallsStaticBallsFewText {
			get {
				return _txtBallsStatic_Balls_few.GetVisualText();
			}
		}
		public string TxtBallsStaticBallsTwoText {
			get {
				return _txtBallsStatic_Balls_two.GetVisualText();
			}
		}
		public string TxtBallsStaticBallsZeroText {
			get {
				return _txtBallsStatic_Balls_zero.GetVisualText();
			}
		}
		/// <summary>
		/// The getters from here on expose the tooltip text nodes as strings; the properties in the
		/// ILocalizedDataProvider region map their own names onto them.
		/// </summary>
		public string TxtTooltipPiggyText {
			get {
				return _txtTooltip_piggy.GetVisualText();
			}
		}
		/// <summary>
		/// Hours, Days and Minutes each have six plural forms; the TooltipFormatter methods name
		/// them through key patterns such as txtTooltip_Hours_{0} rather than through these
		/// getters.
		/// </summary>
		public string TxtTooltipHoursOneText {
			get {
				return _txtTooltip_Hours_one.GetVisualText();
			}
		}
		public string TxtTooltipHoursOtherText {
			get {
				return _txtTooltip_Hours_other.GetVisualText();
			}
		}
		public string TxtTooltipHoursManyText {
			get {
				return _txtTooltip_Hours_many.GetVisualText();
			}
		}
		public string TxtTooltipHoursFewText {
			get {
				return _txtTooltip_Hours_few.GetVisualText();
			}
		}
		public string TxtTooltipHoursTwoText {
			get {
				return _txtTooltip_Hours_two.GetVisualText();
			}
		}
		public string TxtTooltipHoursZeroText {
			get {
				return _txtTooltip_Hours_zero.GetVisualText();
			}
		}
		public string TxtTooltipDaysOneText {
			get {
				return _txtTooltip_Days_one.GetVisualText();
			}
		}
		public string TxtTooltipDaysOtherText {
			get {
				return _txtTooltip_Days_other.GetVisualText();
			}
		}
		public string TxtTooltipDaysManyText {
			get {
				return _txtTooltip_Days_many.GetVisualText();
			}
		}
		public string TxtTooltipDaysFewText {
			get {
				return _txtTooltip_Days_few.GetVisualText();
			}
		}
		public string TxtTooltipDaysTwoText {
			get {
				return _txtTooltip_Days_two.GetVisualText();
			}
		}
		public string TxtTooltipDaysZeroText {
			get {
				return _txtTooltip_Days_zero.GetVisualText();
			}
		}
		public string TxtTooltipMinutesOneText {
			get {
				return _txtTooltip_Minutes_one.GetVisualText();
			}
		}
		public string TxtTooltipMinutesOtherText {
			get {
				return _txtTooltip_Minutes_other.GetVisualText();
			}
		}
		public string TxtTooltipMinutesManyText {
			get {
				return _txtTooltip_Minutes_many.GetVisualText();
			}
		}
		public string TxtTooltipMinutesFewText {
			get {
				return _txtTooltip_Minutes_few.GetVisualText();
			}
		}
		public string TxtTooltipMinutesTwoText {
			get {
				return _txtTooltip_Minutes_two.GetVisualText();
			}
		}
		public string TxtTooltipMinutesZeroText {
			get {
				return _txtTooltip_Minutes_zero.GetVisualText();
			}
		}
		/// <summary>
		/// Single-form tooltip texts; several are returned under other names by the properties in
		/// the ILocalizedDataProvider region.
		/// </summary>
		public string TxtTooltipLionMiniGameText {
			get {
				return _txtTooltip_lionMiniGame.GetVisualText();
			}
		}
		public string TxtTooltipMegaBonanzaText {
			get {
				return _txtTooltip_megaBonanza.GetVisualText();
			}
		}
		public string TxtTooltipLevelBoomText {
			get {
				return _txtTooltip_levelBoom.GetVisualText();
			}
		}
		public string TxtTooltipStarDiceText {
			get {
				return _txtTooltip_starDice.GetVisualText();
			}
		}
		public string TxtTooltipWildCardText {
			get {
				return _txtTooltip_wildCard.GetVisualText();
			}
		}
		public string TxtTooltipSkuWonText {
			get {
				return _txtTooltip_skuWon.GetVisualText();
			}
		}
		public string TxtTooltipSicBoText {
			get {
				return _txtTooltip_sicBo.GetVisualText();
			}
		}
		public string TxtTooltipPlayDeluxeNewPrizeText {
			get {
				return _txtTooltip_playDeluxeNewPrize.GetVisualText();
			}
		}
		public string TxtTooltipMiniGameText {
			get {
				return _txtTooltip_miniGame.GetVisualText();
			}
		}
		public string TxtTooltipJackpotAddBallsText {
			get {
				return _txtTooltip_jackpotAddBalls.GetVisualText();
			}
		}
		public string TxtTooltipHitsText {
			get {
				return _txtTooltip_hits.GetVisualText();
			}
		}
		/// <summary>
		/// The many getter of each counted group (gems, coins, cards, balls) also serves as that
		/// group's TooltipTemplate string.
		/// </summary>
		public string TxtTooltipGemsOneText {
			get {
				return _txtTooltip_gems_one.GetVisualText();
			}
		}
		public string TxtTooltipGemsOtherText {
			get {
				return _txtTooltip_gems_other.GetVisualText();
			}
		}
		public string TxtTooltipGemsManyText {
			get {
				return _txtTooltip_gems_many.GetVisualText();
			}
		}
		public string TxtTooltipGemsFewText {
			get {
				return _txtTooltip_gems_few.GetVisualText();
			}
		}
		public string TxtTooltipGemsTwoText {
			get {
				return _txtTooltip_gems_two.GetVisualText();
			}
		}
		public string TxtTooltipGemsZeroText {
			get {
				return _txtTooltip_gems_zero.GetVisualText();
			}
		}
		public string TxtTooltipGameManiaNoNameText {
			get {
				return _txtTooltip_gameManiaNoName.GetVisualText();
			}
		}
		public string TxtTooltipGameManiaText {
			get {
				return _txtTooltip_gameMania.GetVisualText();
			}
		}
		public string TxtTooltipCoinsOneText {
			get {
				return _txtTooltip_coins_one.GetVisualText();
			}
		}
		public string TxtTooltipCoinsOtherText {
			get {
				return _txtTooltip_coins_other.GetVisualText();
			}
		}
		public string TxtTooltipCoinsManyText {
			get {
				return _txtTooltip_coins_many.GetVisualText();
			}
		}
		public string TxtTooltipCoinsFewText {
			get {
				return _txtTooltip_coins_few.GetVisualText();
			}
		}
		public string TxtTooltipCoinsTwoText {
			get {
				return _txtTooltip_coins_two.GetVisualText();
			}
		}
		public string TxtTooltipCoinsZeroText {
			get {
				return _txtTooltip_coins_zero.GetVisualText();
			}
		}
		/// <summary>
		/// Cards forms match the key pattern txtTooltip_cards_{0} that TooltipTextCards passes to
		/// the resolver.
		/// </summary>
		public string TxtTooltipCardsOneText {
			get {
				return _txtTooltip_cards_one.GetVisualText();
			}
		}
		public string TxtTooltipCardsOtherText {
			get {
				return _txtTooltip_cards_other.GetVisualText();
			}
		}
		public string TxtTooltipCardsManyText {
			get {
				return _txtTooltip_cards_many.GetVisualText();
			}
		}
		public string TxtTooltipCardsFewText {
			get {
				return _txtTooltip_cards_few.GetVisualText();
			}
		}
		public string TxtTooltipCardsTwoText {
			get {
				return _txtTooltip_cards_two.GetVisualText();
			}
		}
		public string TxtTooltipCardsZeroText {
			get {
				return _txtTooltip_cards_zero.GetVisualText();
			}
		}
		public string TxtTooltipBoostersText {
			get {
				return _txtTooltip_boosters.GetVisualText();
			}
		}
		/// <summary>
		/// Balls forms match txtTooltip_balls_{0} used by TooltipTextBalls, and
		/// TooltipTemplateBalls returns the many form.
		/// </summary>
		public string TxtTooltipBallsOneText {
			get {
				return _txtTooltip_balls_one.GetVisualText();
			}
		}
		public string TxtTooltipBallsOtherText {
			get {
				return _txtTooltip_balls_other.GetVisualText();
			}
		}
		public string TxtTooltipBallsManyText {
			get {
				return _txtTooltip_balls_many.GetVisualText();
			}
		}
		public string TxtTooltipBallsFewText {
			get {
				return _txtTooltip_balls_few.GetVisualText();
			}
		}
		public string TxtTooltipBallsTwoText {
			get {
				return _txtTooltip_balls_two.GetVisualText();
			}
		}
		/// <summary>
		/// Like every getter here, this calls GetVisualText on each read and keeps no copy in the
		/// class.
		/// </summary>
		public string TxtTooltipBallsZeroText {
			get {
				return _txtTooltip_balls_zero.GetVisualText();
			}
		}
	}
}
