/*
 * Runs one baccarat table screen: it binds scene nodes, lets the player toggle chips onto five bet
 * widgets, plays the dealt cards and the result as chained animation actions, and then resets for
 * the next round. Chips move between the _currentChipAmount counter and the _bets key list on each
 * toggle. A deal click raises ProcessGameRoundEvent with that list, and the handler answers by
 * calling PlayGameRoundWithData with the round's cards and card views. That call builds the
 * first-deal, extra-card and result actions in that order, runs them in series through the action
 * starter, and finishes with ResetRound. A repeating 5-second timer drives idle character
 * animations between bets, and Confirm waits on a TaskCompletionSource that the play and collect
 * buttons resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Baccarat.ActionStarter;
using BRITEVEX.Baccarat.Model;

namespace BRITEVEX.Baccarat.UI.View
{
    [SceneResourcePathPattern("BaccaratModule/BaccaratService_{0}/scene@.object")]
    [SceneResource("BaccaratModule/BaccaratService_491/scene@.object")]
    public class BaccaratGameView: BaccaratViewBase
    {
        /// <summary>
        /// Runs action trees on _game and lets callers await them; every call here passes
        /// CloseToken so the wait is tied to the view's close.
        /// </summary>
        private readonly BRITEVEX.Baccarat.ActionStarter.IBaccaratActionStarter _actionStarter;
		/// <summary>
		/// Bet keys placed this round, taken from BaccaratUIConstants.BetKeys by widget Id.
		/// ChangeBetState adds and removes them, ResetRound clears the list, and ResetRoundAction
		/// refills it from widgets still in "on".
		/// </summary>
		private readonly List<string> _bets;
		/// <summary>
		/// The five bet widgets. Loops use this array to enable, disable and score bets, and
		/// MakeRandomBet picks from it by index, so adding a bet widget means adding it here.
		/// </summary>
		private readonly WidgetNode[] _buttons;
		/// <summary>
		/// Six card slots: indexes 0 to 3 take the first four cards by position, 4 takes each extra
		/// player card and 5 takes each extra banker card.
		/// </summary>
		private readonly ContainerNode[] _cardHolders;
		private readonly System.Random _random;
		/// <summary>
		/// Repeating 5000 ms timer. Every Elapsed runs PlayIdleAnimation, which adds 5000 to
		/// _makeBetLastTime, so the counter and this period must stay in step.
		/// </summary>
		private readonly Monosyne.GameTimer _idleActionTimer;
		
		/// <summary>
		/// Chips not yet placed. Placing a bet takes one and removing a bet gives one back, so
		/// chips here plus entries in _bets stay constant while bets are toggled.
		/// </summary>
		private int _currentChipAmount;
		/// <summary>
		/// Approximate milliseconds without bet activity, built from timer ticks. Bet changes, the
		/// deal click and the waiting voice-over reset it to zero.
		/// </summary>
		private int _makeBetLastTime;
		
		/// <summary>
		/// Running player total modulo 10. It is updated while actions are built, not while they
		/// play, so it holds the final total before any card is shown.
		/// </summary>
		private int _playerCardValue;
		private int _bankerCardValue;
		/// <summary>
		/// True when the tie bet is among this round's wins; IsBetRemain reads it so that player
		/// and banker bets are not shown as lost on a tie.
		/// </summary>
		private bool _isTieBetWin;
		/// <summary>
		/// Set after the first four cards when either side has 8 or more, and cleared by each extra
		/// card, so it stays true only for four-card rounds.
		/// </summary>
		private bool _isNaturalWin;
		/// <summary>
		/// Set when a deal starts and cleared by ResetRound; PlayIntroFlow checks it so the call
		/// animation is skipped once the player has already dealt.
		/// </summary>
		private bool _isDealProceed;
		
		/// <summary>
		/// Character state whose enter action is being waited on before the round starts;
		/// ProcessGameRound uses it to detach its own Done handler.
		/// </summary>
		private AbstractState _characterState;
		/// <summary>
		/// Resolved true by the play button and false by the collect button. Confirm replaces it on
		/// each call, so only the latest prompt's click is seen.
		/// </summary>
		private TaskCompletionSource<bool> _taskCompletionSource;		
		
		//Generated ChildNodes
		public ControlNode                _game;
		public ControlNode                _sound_bg;
		public ControlNode                _bet_sound;
		public ControlNode                _vo_sounds;
		public ControlNode                _vo_tooltips;
		public ControlNode                _deal;
		public ControlNode                _btn_sound;
		public RenderTargetNode           _rT_win_item;
		public RenderTargetNode           _rT_chance_item;
		public ControlNode                _character;
		public ControlNode                _txt_player;
		public ControlNode                _txt_banker;
		public ContainerNode              _card_holder_2;
		public ContainerNode              _card_holder_0;
		public ContainerNode              _card_holder_1;
		public ContainerNode              _card_holder_3;
		public ContainerNode              _card_holder_4;
		public ContainerNode              _card_holder_5;
		public ProgressBarNode            _progress_bar;
		public WidgetNode                 _player_pair_btn;
		public WidgetNode                 _player_btn;
		public WidgetNode                 _tie_btn;
		public WidgetNode                 _banker_btn;
		public WidgetNode                 _banker_pair_btn;
		public BitmapTextNode             _txt_chipValue;
		public BitmapTextNode             _txt_won;
		public BitmapTextNode             _txt_chips;
		public ButtonNode                 _close_button;
		public ButtonNode                 _btn_info;
		/// <summary>
		/// Bound to the scene id "btn_sound" under _game, which is a different node from the
		/// root-level _btn_sound field above.
		/// </summary>
		public WidgetNode                 _gamebtn_sound;
		public ButtonNode                 _btn_deal;
		public ControlNode                _tooltips;
		public ControlNode                _coin_add;
		public ContainerNode              _info_holder;
		public ButtonNode                 _lobby_button;
		public ControlNode                _render_win_item;
		public ControlNode                _render_chance_item;
		public SpriteNode                 _finishAnim;
		public ControlNode                _bar_end;
		public ControlNode                _coin_change;
		public ControlNode                _fx;
		public ButtonNode                 _btn_start;
		public BitmapTextNode             _txt_extra;
		public ButtonNode                 _btn_collect;
		public ButtonNode                 _btn_play;
		public BitmapTextNode             _txt_playertxt;
		public BitmapTextNode             _txt_bankertxt;

/// <summary>
/// Each event starts with an empty handler, so the class raises it without a null check.
/// </summary>
public event Action<List<string>, BaccaratGameView>	ProcessGameRoundEvent	= (c, e) => { };
public event Action GameFinishedEvent 	= () => { };
public event Action ToggleSoundEvent 	= () => { };
		#region Cons
/// <summary>
/// The body reads _game and the bet and holder fields, so those nodes must already be bound when it
/// runs.
/// </summary>
public BaccaratGameView(ContainerNode node, IHierarchicContentManager contentManager
, BRITEVEX.Baccarat.ActionStarter.IBaccaratActionStarter actionStarter)
            : base(node, contentManager)
        {
			_actionStarter = actionStarter;
			_bets = new List<string>();
			// Driven by the game's frame pulse and not started here; PlayCallAnimation and
			// CancelPlayGameRound start it, and the deal click and DoClose stop it.
			_idleActionTimer = new GameTimer(5000f, _game.Game.FramePulse, GameTimer.TimerMode.Repeating);
			// This order fixes the index MakeRandomBet draws from and the order in which the
			// result loops visit the widgets.
			_buttons = new[] { _player_btn, _player_pair_btn, _banker_btn, _banker_pair_btn, _tie_btn };
			_cardHolders = new[] { _card_holder_0, _card_holder_1, _card_holder_2, _card_holder_3, _card_holder_4, _card_holder_5 };
			_random = node.Game.Random;
			// An initial source lets play or collect clicks before any Confirm complete something
			// without error.
			_taskCompletionSource = new TaskCompletionSource<bool>();
			
			// Play and collect are wired once here, not in SubscribeButtons, because they only
			// feed the Confirm prompt.
			_btn_play.Clicked += OnBtnPlayClicked;
			_btn_collect.Clicked += OnBtnCollectClicked;
		}
		#endregion Cons
		
		/// <summary>
		/// Shows tooltip show_1 with its voice line, waits 3.5 seconds, redraws the progress bar
		/// from the current chip count, then returns the tooltip to default.
		/// </summary>
		public async Task ShowMoreCoins()
		{
			Tooltips_Show1();
			
			Vo_tooltips_Vo0();
			await Task.Delay(3500);
			
			SetChipProgressData(_currentChipAmount);			

			Tooltips_Default();
		}
		
		/// <summary>
		/// Bet widgets and deal stay disabled until the intro flow or OnStartClick enables them.
		/// The returned task completes with the "show" event on _game and is bound to CloseToken.
		/// </summary>
		public Task Show(bool allowClose)
		{
			if (!allowClose)
			{
				_close_button.Visible = false;
			}
			ChangeButtonsActivity(false);
			return _game.PostStateMachineEventAsync("show", crossSceneHandle: CloseToken);
		}
		
		/// <summary>
		/// Wires the bet, deal, start, sound, close and info handlers and then starts the intro.
		/// Each call adds those handlers again.
		/// </summary>
		public void Play()
		{
			SubscribeButtons();
			PlayIntroFlow();
		}
		
		/// <summary>
		/// Hands the coin, progress-bar and character nodes to the base class coin animation for
		/// the given chip amount.
		/// </summary>
		public Task ShowCoinAnimation(int chipsAmount)
		{
			return CoinAnimation(chipsAmount, _coin_add, _coin_change, _bar_end, _character, _progress_bar);
		}

		/// <summary>
		/// Asks whether to play on. For example, a count of 3 writes "3", posts vo_3 and shows
		/// show_3, while a count of 1 shows show_2. After the tooltip's show finishes, the method
		/// waits for the play or collect click, resets the tooltip and returns true for play or
		/// false for collect.
		/// </summary>
		public async Task<bool> Confirm(int count)
		{
			_taskCompletionSource = new TaskCompletionSource<bool>();
			_txt_extra.TextRenderer.Text = count.ToString();
			
			_vo_tooltips.PostStateMachineEvent($"vo_{count}");
			await _tooltips.PostStateMachineEventAsync(count == 1 ? "show_2" : "show_3", crossSceneHandle: CloseToken);
			var res = await _taskCompletionSource.Task;
			
			Tooltips_Default();
			
			return res;
		}

        /// <summary>
        /// Copies chip count, chip value and total win from the model into the labels and progress
        /// bar, and stores the chip count for later bets. It returns this so calls can be chained;
        /// withCoinAnimation is not read here.
        /// </summary>
        public override BaccaratViewBase WithData(BaccaratGameModel model, bool withCoinAnimation)
        {
			_txt_chips.TextLineRenderer.Text = model.ChipsAmount.ToString();
			SetChipsValue(model.ChipsValue);
			_txt_won.TextLineRenderer.Text = model.TotalWin.ToCommaSeparatedString();
			SetChipProgressData(model.ChipsAmount);			
			_currentChipAmount = model.ChipsAmount;
			
            return this;
        }
		
		public void SetChipsValue(double chipsValue)
		{
			_txt_chipValue.TextLineRenderer.Text = chipsValue.ToCommaSeparatedString();
		}

		/// <summary>
		/// Builds and runs one round. The build order matters: GetFirstDealAction removes the first
		/// four entries from both lists, so GetAdditionalDealAction sees only the extra cards, and
		/// both update the running totals that GetWinDealAction turns into voice states. The method
		/// is async void, so the caller cannot await it.
		/// </summary>
		public async void PlayGameRoundWithData(BaccaratGameRoundModel data, List<BaccaratCardView> resources)
		{			
			// Set before any action is built because GetWinBetsAction uses it, through
			// IsBetRemain, to keep player and banker bets alive on a tie.
			_isTieBetWin = data.AllWins.Contains(BaccaratUIConstants.BetKeys[_tie_btn.Id]);

			var first = GetFirstDealAction(data.RoundCards, resources);
			var additionalDeal = GetAdditionalDealAction(data.RoundCards, resources);
			var win = GetWinDealAction(data);

			await _actionStarter.StartActionAsync(_game, first, CloseToken);
			await _actionStarter.StartActionAsync(_game, additionalDeal, CloseToken);
			await _actionStarter.StartActionAsync(_game, win, CloseToken);
			
			// ResetRound puts bets still in "on" back into _bets, so a player or banker bet kept
			// by a tie lets the game continue even with no chips left.
			await ResetRound();

			// Play continues while chips or carried bets remain; otherwise GameFinishedEvent tells
			// the owner the player can no longer bet.
			if (_currentChipAmount > 0 || _bets.Any())
			{
				PlayCallAnimation();
				ChangeButtonsActivity(true);
			}
			else
			{
				GameFinishedEvent();
			}			
		}

		#region On_Clicks

		/// <summary>
		/// Returns the character from the dealing pose, re-enables betting, restarts the idle timer
		/// and shows tooltip show_4, which leaves the view ready for another deal.
		/// </summary>
		public async void CancelPlayGameRound()
		{
			await _character.PostStateMachineEventAsync("show_4_out_2");
			ChangeButtonsActivity(true);
			_idleActionTimer.Start();
			Tooltips_Show4();
		}

		/// <summary>
		/// The timer stops before the hide animation so idle animations cannot fire while the view
		/// closes; base.DoClose runs only after "hide" completes.
		/// </summary>
		public override async void DoClose(Unit result)
        {
			_idleActionTimer.Stop();
			await _game.PostStateMachineEventAsync("hide");
            base.DoClose(result);
        }
		
		/// <summary>
		/// A positive count passes 0, the count and 77 to the bar's numeric values and switches the
		/// coin to gold. Zero or below only resets the coin node, and the bar keeps its previous
		/// values.
		/// </summary>
		public void SetChipProgressData(int chipValue)
		{
			if (chipValue > 0)
			{
				_progress_bar.Numeric.SetValues(0f, chipValue, 77f);
				Coin_change_Gold();
			}
			else
			{
				Coin_change_Default();
			}
		}

		/// <summary>
		/// Shows the sound toggle as on or off without raising ToggleSoundEvent.
		/// </summary>
		public void SetSoundButtonState(bool isSoundSwitchOn)
		{
			_gamebtn_sound.PostStateMachineEvent(isSoundSwitchOn ? "on" : "off");
		}
		
		#endregion On_Clicks
		
		#region Helpers
		
		/// <summary>
		/// Left empty, so the back button has no effect on this view.
		/// </summary>
		protected override void OnBackButton()
		{
		}

		/// <summary>
		/// The timer is stopped before base disposal so its repeating Elapsed cannot reach a
		/// disposed view.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_idleActionTimer?.Stop();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the Up event toggles sound, so each press and release raises ToggleSoundEvent once.
		/// </summary>
		private void OnSoundButtonClick(WidgetNode selectedItem, Monosyne.Events.AbstractTouchEvent touchEvent)
		{
			if (touchEvent is Monosyne.Events.UpEvent)
			{
				ToggleSoundEvent();
			}
		}

		/// <summary>
		/// Plays the intro voice line, tooltip show_0 and the character's "intro" state in parallel
		/// and waits for all three. If no deal has started by then, the call animation plays at
		/// once when the tooltip is already back at default; otherwise it waits for the start
		/// button.
		/// </summary>
		private async void PlayIntroFlow()
		{	
			await _actionStarter.StartActionAsync(_game, new ParallelInterval(
				new FuncIntervalAction(Vo_sounds_VoIntro, true),
				new FuncIntervalAction(Tooltips_Show0, true),				
				new WaitStateAction("intro", () => _character.StateMachine)),
				CloseToken);
				
			if (!_isDealProceed)
			{
				if (_tooltips.IsInState("default"))
				{
					PlayCallAnimation();
				}
				else
				{
					// This handler stays attached, so later start clicks also replay the call
					// animation.
					_btn_start.Clicked += PlayCallAnimation;					
				}
			}
		}

		/// <summary>
		/// Attaches the idle handler to the timer, hides the tooltip and enables betting; idle
		/// animations can only begin after this has run, and each click attaches the handler again.
		/// </summary>
		private void OnStartClick()
		{
			_idleActionTimer.Elapsed += PlayIdleAnimation;
			
			Tooltips_Default();
			ChangeButtonsActivity(true);
		}
		
		/// <summary>
		/// Starts the idle timer and switches both the voice node and the character to
		/// "vo_place_your_bets"; the action is started without waiting for it.
		/// </summary>
		private void PlayCallAnimation()
		{
			_idleActionTimer.Start();
			
			_game.StartAction(new ParallelInterval(
				new ChangeStateAction("vo_place_your_bets", () => _vo_sounds.StateMachine, false), 
				new ChangeStateAction("vo_place_your_bets", () => _character.StateMachine, false)
			));
		}

		/// <summary>
		/// Plays the character's reaction to a new bet only when its current animation has finished
		/// entering, then returns it to "static", so a bet placed mid-animation does not interrupt
		/// it.
		/// </summary>
		private async void PlayBetReactAnimation()
		{
			string activeState;
			if (CheckSpineActiveState(out activeState))
			{
				await _character.PostStateMachineEventAsync("win_reaction");
				Character_Static();
			}
		}
		
		/// <summary>
		/// Runs on every timer tick and adds 5000 before checking anything, so time keeps counting
		/// while the character is busy. With an idle character, ticks at 5000, 10000 and 15000 play
		/// idle_1 or idle_2 (Next's upper bound 3 is exclusive), and the tick reaching 20000 plays
		/// the waiting voice line and resets the counter.
		/// </summary>
		private async void PlayIdleAnimation()
		{
			_makeBetLastTime += 5000;
			
			string activeState;
			if (CheckSpineActiveState(out activeState))
			{
				if (_makeBetLastTime > 15000)
				{
					_makeBetLastTime = 0;
					await _actionStarter.StartActionAsync(_game, new ParallelInterval(
						new ChangeStateAction("vo_baccarat_tables_are_waiting", () => _vo_sounds.StateMachine, false),
						new WaitStateAction("vo_baccarat_tables_are_waiting", () => _character.StateMachine)),
						CloseToken);
					Vo_sounds_Default();
				}
				else
				{
					await _character.PostStateMachineEventAsync($"idle_{_random.Next(1, 3)}");
					Character_Static();
				}
			}
		}

		/// <summary>
		/// Stops and rewinds the idle timer and locks input before the round starts. With no bets
		/// it places one random bet first; MakeRandomBet only adds a bet when a chip remains, so
		/// the raised list can still be empty.
		/// </summary>
		private void OnDealButtonClick()
		{
			Tooltips_Default();
			_idleActionTimer.Stop();
			_idleActionTimer.Reset();
			
			ChangeButtonsActivity(false);
			if (_bets.Any())
			{
				TryProcessGameRound();
			}
			else
			{
				MakeRandomBet();
				TryProcessGameRound();
			}
			_makeBetLastTime = 0;
		}
		
		/// <summary>
		/// Only the release counts, and the widget's current "on" state decides whether this tap
		/// removes the bet or adds it.
		/// </summary>
		private void SubscribeAction(WidgetNode selectedItem, Monosyne.Events.AbstractTouchEvent touchEvent)
		{
			if (touchEvent is Monosyne.Events.UpEvent)
			{
				ProcessBet(selectedItem, selectedItem.IsInState("on"));
			}
		}
		
		private void ProcessBet(WidgetNode selectedItem, bool isBetActive)
		{
			ChangeBetState(selectedItem, isBetActive, BaccaratUIConstants.BetKeys[selectedItem.Id]);
		}

		/// <summary>
		/// An active bet is removed, its widget set to off and its chip returned; an inactive one
		/// is added only if a chip remains. Example: with 3 chips, tapping player gives bets
		/// [player] and 2 chips, and tapping it again gives no bets and 3 chips. With 0 chips an
		/// inactive tap changes nothing except the label refresh, idle counter reset and hidden
		/// tooltip.
		/// </summary>
		private void ChangeBetState(WidgetNode selectedItem, bool isBetActive, string betKey)
		{
			if (isBetActive)
			{
				_bets.Remove(betKey);
				selectedItem.PostStateMachineEvent("off");
				_currentChipAmount++;
				SetChipProgressData(_currentChipAmount);
			}
			else if (_currentChipAmount > 0)
			{
				_bets.Add(betKey);
				selectedItem.PostStateMachineEvent("on");
				PlayBetReactAnimation();
				_currentChipAmount--;
				SetChipProgressData(_currentChipAmount);
			}
			
			_txt_chips.TextLineRenderer.Text = _currentChipAmount.ToString();
			_makeBetLastTime = 0;
			Tooltips_Default();			
		}

		/// <summary>
		/// Each call adds another copy of every handler, so Play should run once per view.
		/// </summary>
		private void SubscribeButtons()
		{
			foreach (var item in _buttons)
			{
				item.TouchEvent += SubscribeAction;
			}
			
			_btn_deal.Clicked += OnDealButtonClick;
			_btn_start.Clicked += OnStartClick;
			_gamebtn_sound.TouchEvent += OnSoundButtonClick;
			// Close goes through DoClose with no result, so the timer stops and the hide animation
			// plays before base closing.
			_close_button.Clicked += () => DoClose(Unit.Nothing);
			_btn_info.Clicked += OnBtnInfoClicked;
		}
		
		/// <summary>
		/// Affects only the five bet widgets and the deal button; close, info and sound stay usable
		/// during a round.
		/// </summary>
		private void ChangeButtonsActivity(bool isActive)
		{
			foreach (var item in _buttons)
			{
				item.Disabled = !isActive;
			}
			
			_btn_deal.Disabled = !isActive;
		}

		/// <summary>
		/// Picks one of the five widgets with equal chance and passes false, so it always takes the
		/// add path of ChangeBetState and still needs a spare chip.
		/// </summary>
		private void MakeRandomBet()
		{
			var pos = _random.Next(_buttons.Length);
			var item = _buttons[pos];
			
			ProcessBet(item, false);
		}
		
		/// <summary>
		/// Takes the first active top-level state of the character, then that state's first active
		/// child Id, and looks that Id up again. It returns true when that state has no enter
		/// action or its enter action has finished, and hands the Id back through activeState.
		/// </summary>
		private bool CheckSpineActiveState(out string activeState)
		{
			var state = _character.StateMachine.GetActiveStates().FirstOrDefault() as BaseState;
			activeState = state?.GetActiveStates().FirstOrDefault()?.Id;
			var activeBaseStateToCheck = _character.StateMachine.FindStateById(activeState);
			return activeBaseStateToCheck.EnterAction == null || activeBaseStateToCheck.EnterAction.IsDone;
		}
		
		/// <summary>
		/// Sets the deal flag first so PlayIntroFlow will not start the call animation. If the
		/// character is still entering an animation, the round is chained to that action's Done
		/// event instead of cutting the animation short.
		/// </summary>
		private void TryProcessGameRound()
		{			
			_isDealProceed = true;
			
			string activeState;
			if (CheckSpineActiveState(out activeState))
			{
				ProcessGameRound();
			}
			else
			{
			    _characterState = _character.StateMachine.FindStateById(activeState);
			    if (_characterState.EnterAction != null)
			    {
				    // Nothing else starts the round on this path, so if the state has no enter
				    // action the round does not start from here.
				    _characterState.EnterAction.Done += ProcessGameRound;
			    }
			}
		}

		/// <summary>
		/// Detaches itself first so a later Done on the same action cannot start a second round. It
		/// then waits for "show_4_in", loops "show_4_idle_repeat" and raises ProcessGameRoundEvent
		/// with the _bets list itself, not a copy.
		/// </summary>
		private async void ProcessGameRound()
		{
			if (_characterState?.EnterAction != null)
			{
				_characterState.EnterAction.Done -= ProcessGameRound;
			}
			
			await _character.PostStateMachineEventAsync("show_4_in");
			_character.PostStateMachineEvent("show_4_idle_repeat");
			ProcessGameRoundEvent(_bets, this);
		}
		
		/// <summary>
		/// Zeroes the totals and flags, empties bets and card slots, then runs ResetRoundAction.
		/// _bets must be cleared before that call because the action rebuilds it from the widgets
		/// still in "on".
		/// </summary>
		private async Task ResetRound()
		{
			_playerCardValue = 0;
			_bankerCardValue = 0;			
			_isTieBetWin = false;
			_isNaturalWin = false;
			_isDealProceed = false;
			
			_bets.Clear();
			ClearCardHolders();
			
			await _actionStarter.StartActionAsync(_game, ResetRoundAction(), CloseToken);
		}
		#endregion Helpers
				
		#region Actions
		
		/// <summary>
		/// Both voice state names use the final totals, because building the deal actions already
		/// advanced _playerCardValue and _bankerCardValue; CardNumbersMap is indexed by a total
		/// from 0 to 9. The series plays the player score, the banker score, the winner line and
		/// then the bet results.
		/// </summary>
		private AbstractIntervalAction GetWinDealAction(BaccaratGameRoundModel data)
		{		
			var playerCardAnimatonAction = new SeriesAction(
				new ParallelInterval(
					new ChangeStateAction($"vo_player_{BaccaratUIConstants.CardNumbersMap[_playerCardValue]}", () => _vo_sounds.StateMachine, false),
					new WaitStateAction($"vo_player_{BaccaratUIConstants.CardNumbersMap[_playerCardValue]}", () => _character.StateMachine)
				));
			
			var bankerCardAnimatonAction = new SeriesAction(
				new ParallelInterval(
					new ChangeStateAction($"vo_banker_{BaccaratUIConstants.CardNumbersMap[_bankerCardValue]}", () => _vo_sounds.StateMachine, false),
					new WaitStateAction($"vo_banker_{BaccaratUIConstants.CardNumbersMap[_bankerCardValue]}", () => _character.StateMachine)
				));
			
			return new SeriesAction(
				playerCardAnimatonAction,
				bankerCardAnimatonAction,
				GetDetermineWinnerAction(),
				GetWinBetsAction(data));
		}
		
		/// <summary>
		/// A winning key shows "win" if the player had bet on it and "chance_on" if not. A losing
		/// bet waits through "lose", except player and banker bets on a tie, which stay "on" and
		/// carry into the next round. Example: with TotalWin 500 and RoundWin 200, the won label
		/// counts from 300 to 500 over 2000 ms, followed by a 1500 ms pause.
		/// </summary>
		private AbstractIntervalAction GetWinBetsAction(BaccaratGameRoundModel data)
		{
			var actions = new List<AbstractIntervalAction>();		
			foreach (var button in _buttons)
			{
				if (data.AllWins.Contains(BaccaratUIConstants.BetKeys[button.Id]))
				{
					actions.Add(button.IsInState("on")
					? new ChangeStateAction("win", () => button.StateMachine, false)
					: new ChangeStateAction("chance_on", () => button.StateMachine, false));
					continue;
				}

				if (button.IsInState("on") && !IsBetRemain(button))
				{
					actions.Add(new WaitStateAction("lose", () => button.StateMachine));
				}
			}
			
			if (data.WinBets.Any())
			{
				actions.Add(new ChangeStateAction("win", () => _bet_sound.StateMachine, false));				
				actions.Add(new AnimateTextProgressAction(_txt_won, data.TotalWin - data.RoundWin, data.TotalWin, 2000f));
			}

			return new SeriesAction(
				new ParallelInterval(actions),
				new DelayAction(1500f)
			);
		}

		/// <summary>
		/// True only for the player and banker widgets in a round where the tie bet won.
		/// </summary>
		private bool IsBetRemain(WidgetNode button)
		{
			return _isTieBetWin
				&& (button.Id == _player_btn.Id || button.Id == _banker_btn.Id);
		}
		
		/// <summary>
		/// Drops the card views added during the round so the next deal starts with empty slots.
		/// </summary>
		private void ClearCardHolders()
		{
			foreach (var holder in _cardHolders)
			{			
				holder.RemoveAllChildren();
			}
		}
		
		/// <summary>
		/// Reads each bet widget's first active state. Win, chance and lose states wait through
		/// their matching hide states, and an "on" widget puts its key back into _bets while the
		/// action is built, before it runs. The deal, sound and voice nodes go back to default, and
		/// both score labels are blanked, all in parallel.
		/// </summary>
		private AbstractIntervalAction ResetRoundAction()
		{
			var actions = new List<AbstractIntervalAction>();

			foreach (var button in _buttons)
			{
				var lastState = button.StateMachine.GetActiveStates().FirstOrDefault()?.Id;
				if (lastState != null)
				{
					switch (lastState)
					{
						case "win":
							actions.Add(new WaitStateAction("win_hide", () => button.StateMachine));
							break;
						case "chance_on":
							actions.Add(new WaitStateAction("chance_hide", () => button.StateMachine));
							break;
						case "lose":
							actions.Add(new WaitStateAction("lose_hide", () => button.StateMachine));
							break;
						case "on":
							_bets.Add(BaccaratUIConstants.BetKeys[button.Id]);
							break;
					}
				}
			}
			
			actions.Add(new ChangeStateAction("default", () => _deal.StateMachine, false));
			actions.Add(new ChangeStateAction("default", () => _bet_sound.StateMachine, false));
			actions.Add(new ChangeStateAction("default", () => _vo_sounds.StateMachine, false));
			actions.Add(new ChangeTextAction(string.Empty, () => _txt_bankertxt, false));
			actions.Add(new ChangeTextAction(string.Empty, () => _txt_playertxt, false));

			return new ParallelInterval(actions);
		}
		
		/// <summary>
		/// Compares the final totals. A natural round uses the natural voice state, so player 8
		/// against banker 3 with four cards gives vo_player_natural, and 8 against 8 gives
		/// vo_natural_baccarat. Equal totals otherwise give vo_tie.
		/// </summary>
		private AbstractIntervalAction GetDetermineWinnerAction()
		{
			if (_playerCardValue > _bankerCardValue)
			{
				var animationState = _isNaturalWin ? "vo_player_natural" : "vo_player_wins";
				return new ParallelInterval(
					new ChangeStateAction(animationState, () => _character.StateMachine, false),
					new ChangeStateAction(animationState, () => _vo_sounds.StateMachine, false));
			}

			if (_playerCardValue < _bankerCardValue)
			{				
				var animationState = _isNaturalWin ? "vo_banker_natural" : "vo_banker_wins";
				return new ParallelInterval(
					new ChangeStateAction(animationState, () => _character.StateMachine, false),
					new ChangeStateAction(animationState, () => _vo_sounds.StateMachine, false));
			}

			var animationStateForTie = _isNaturalWin ? "vo_natural_baccarat" : "vo_tie";
			return new ParallelInterval(
				new ChangeStateAction(animationStateForTie, () => _character.StateMachine, false),
				new ChangeStateAction(animationStateForTie, () => _vo_sounds.StateMachine, false));
		}		

		/// <summary>
		/// Walks the cards left after the first deal, using the same index into roundCards and
		/// resources. Each card plays in turn: the character and voice lean to the card's side, the
		/// deal node shows cart_1 after 1800 ms, and after 2500 ms the card turns and the total
		/// updates. Then the method waits 1 s and resets the deal node. With no extra cards it
		/// returns an empty action.
		/// </summary>
		private AbstractIntervalAction GetAdditionalDealAction(List<CardModel> roundCards, List<BaccaratCardView> resources)
		{
			var actions = new List<AbstractIntervalAction>();
			
			for (var i = 0; i < resources.Count; i++)
			{
				var cardModel = roundCards[i];
				var resource = resources[i];
				var cardSceneControl = resource.Scene as ControlNode;
				var isPlayerCard = cardModel.Owner == "player";
				var animateCardSideState = isPlayerCard ? "additional_card_left" : "additional_card_right";
				if (isPlayerCard)
				{
					// A player card always goes into slot 4 and a banker card into slot 5,
					// whichever extra card it is.
					_card_holder_4.AddChild(resource);
				}
				else
				{
					_card_holder_5.AddChild(resource);
				}
				
				actions.Add(new SeriesAction(
						new ParallelInterval(
							new ChangeStateAction(animateCardSideState, () => _character.StateMachine, false),
							new ChangeStateAction(animateCardSideState, () => _vo_sounds.StateMachine, false),
							new SeriesAction(
								new DelayAction(2500f),
								new ChangeStateAction($"card_{GetCardStateIndex(cardModel)}", () => cardSceneControl.StateMachine, false),
								SetCardsRoundValueAction(isPlayerCard, cardModel.Value)
							),
							new SeriesAction(
								new DelayAction(1800f),
								new ChangeStateAction("cart_1", () => _deal.StateMachine, false)
							)
						),
						new DelayAction(1000f),
						new ChangeStateAction("default", () => _deal.StateMachine, false)
				));

				// Any extra card clears the natural flag, so GetDetermineWinnerAction uses the
				// plain win or tie lines for this round.
				_isNaturalWin = false;
			}

			return actions.Count > 0 
				? new SeriesAction(actions) 
				: new EmptyIntervalAction(0f);
		}
		
		/// <summary>
		/// Needs at least four cards and four views. Card i goes into slot i and turns after
		/// CardTimingMap[i] ms, one after another inside the series, while the character plays
		/// "show_4_out" and the deal node "cart_4". The first four entries are then removed from
		/// both caller lists, and either total of 8 or more marks the round natural, e.g. player 5
		/// and 3 make 8.
		/// </summary>
		private AbstractIntervalAction GetFirstDealAction(List<CardModel> roundCards, List<BaccaratCardView> resources)
		{			
			var actions = new List<AbstractIntervalAction>();
			
			for (var i = 0; i < 4; i++)
			{
				var cardModel = roundCards[i];
				var resource = resources[i];
				var cardSceneControl = resource.Scene as ControlNode;
				var cardHolder = _cardHolders[i];
				
				cardHolder.AddChild(resource);
				actions.Add(new SeriesAction(
					new DelayAction(BaccaratUIConstants.CardTimingMap[i]),
					new ChangeStateAction($"card_{GetCardStateIndex(cardModel)}", () => cardSceneControl.StateMachine, false),
					SetCardsRoundValueAction(cardModel.Owner == "player", cardModel.Value)
				));
			}
			
			resources.RemoveRange(0, 4);
			roundCards.RemoveRange(0, 4);			
			_isNaturalWin = _playerCardValue >= 8 || _bankerCardValue >= 8;

			return new ParallelInterval(
				new ChangeStateAction("show_4_out", () => _character.StateMachine,  false),
				new ChangeStateAction("cart_4", () => _deal.StateMachine, false),
				new SeriesAction(actions)
			);
		}
		
		/// <summary>
		/// Number cards use their face value in the "card_" state name; every other type uses its
		/// enum value.
		/// </summary>
		private int GetCardStateIndex(CardModel model)
		{
			if (model.Type == CardType.Simple)
			{
				return model.Value;
			}
			return (int)model.Type;
		}
		
		/// <summary>
		/// Adds the card to the side's total modulo 10 at build time and fixes the label text to
		/// that running total, so the label steps through the totals as the cards play. For
		/// example, player cards 7 then 6 show 7 and then 3, because 13 % 10 is 3. The label's
		/// first use posts "show" and later uses post "transition".
		/// </summary>
		private AbstractIntervalAction SetCardsRoundValueAction(bool isPlayerCard, int cardValue)
		{
			if (isPlayerCard)
			{
				_playerCardValue = (_playerCardValue + cardValue) % 10;
				return new ParallelInterval(
					new FuncIntervalAction(() => _txt_player.PostStateMachineEvent(_txt_player.IsInState("default") ? "show" : "transition"), true),
					new ChangeTextAction(_playerCardValue.ToString(), () => _txt_playertxt, false)
				);
			}
			
			_bankerCardValue = (_bankerCardValue + cardValue) % 10;
			return new ParallelInterval(
				new FuncIntervalAction(() => _txt_banker.PostStateMachineEvent(_txt_banker.IsInState("default") ? "show" : "transition"), true),
				new ChangeTextAction(_bankerCardValue.ToString(), () => _txt_bankertxt,false)
			);
		}
		
		/// <summary>
		/// TrySetResult keeps a second click, or a click after collect, from throwing once the
		/// prompt is answered.
		/// </summary>
		private void OnBtnPlayClicked()
		{
			_taskCompletionSource.TrySetResult(true);
		}
		
		private void OnBtnCollectClicked()
		{
			_taskCompletionSource.TrySetResult(false);
		}
		#endregion Actions
		#region State_Handlers
		
		/// <summary>
		/// Each handler below posts one fixed event name to one node's state machine and returns
		/// without waiting for the transition.
		/// </summary>
		public void Game_Default()
		{
			_game.PostStateMachineEvent("default");
		}
		
		public void Game_Show()
		{
			_game.PostStateMachineEvent("show");
		}
		
		public void Game_Idle()
		{
			_game.PostStateMachineEvent("idle");
		}
		
		public void Game_Hide()
		{
			_game.PostStateMachineEvent("hide");
		}
		
		/// <summary>
		/// Character events; the action builders above post several of these names directly, so
		/// renaming a state here does not rename it there.
		/// </summary>
		public void Character_Default()
		{
			_character.PostStateMachineEvent("default");
		}
		
		public void Character_AdditionalCardRight()
		{
			_character.PostStateMachineEvent("additional_card_right");
		}
		
		public void Character_CoinReact()
		{
			_character.PostStateMachineEvent("coin_react");
		}
		
		public void Character_AdditionalCardLeft()
		{
			_character.PostStateMachineEvent("additional_card_left");
		}
		
		public void Character_Idle0()
		{
			_character.PostStateMachineEvent("idle_0");
		}
		
		public void Character_Idle1()
		{
			_character.PostStateMachineEvent("idle_1");
		}
		
		public void Character_Idle2()
		{
			_character.PostStateMachineEvent("idle_2");
		}
		
		public void Character_Intro()
		{
			_character.PostStateMachineEvent("intro");
		}
		
		public void Character_Show2()
		{
			_character.PostStateMachineEvent("show_2");
		}
		
		public void Character_Show4Idle()
		{
			_character.PostStateMachineEvent("show_4_idle");
		}
		
		public void Character_Show4In()
		{
			_character.PostStateMachineEvent("show_4_in");
		}
		
		public void Character_Show4Out()
		{
			_character.PostStateMachineEvent("show_4_out");
		}
		
		public void Character_Show4Out2()
		{
			_character.PostStateMachineEvent("show_4_out_2");
		}
		
		public void Character_Static()
		{
			_character.PostStateMachineEvent("static");
		}
		
		public void Character_VoBaccaratTablesAreWaiting()
		{
			_character.PostStateMachineEvent("vo_baccarat_tables_are_waiting");
		}
		
		public void Character_VoBankerEight()
		{
			_character.PostStateMachineEvent("vo_banker_eight");
		}
		
		public void Character_VoBankerFive()
		{
			_character.PostStateMachineEvent("vo_banker_five");
		}
		
		public void Character_VoBankerFour()
		{
			_character.PostStateMachineEvent("vo_banker_four");
		}
		
		public void Character_VoBankerNatural()
		{
			_character.PostStateMachineEvent("vo_banker_natural");
		}
		
		public void Character_VoBankerNine()
		{
			_character.PostStateMachineEvent("vo_banker_nine");
		}
		
		public void Character_VoBankerOne()
		{
			_character.PostStateMachineEvent("vo_banker_one");
		}
		
		public void Character_VoBankerSeven()
		{
			_character.PostStateMachineEvent("vo_banker_seven");
		}
		
		public void Character_VoBankerSix()
		{
			_character.PostStateMachineEvent("vo_banker_six");
		}
		
		public void Character_VoBankerThree()
		{
			_character.PostStateMachineEvent("vo_banker_three");
		}
		
		public void Character_VoBankerTwo()
		{
			_character.PostStateMachineEvent("vo_banker_two");
		}
		
		public void Character_VoBankerWins()
		{
			_character.PostStateMachineEvent("vo_banker_wins");
		}
		
		public void Character_VoBankerZero()
		{
			_character.PostStateMachineEvent("vo_banker_zero");
		}
		
		public void Character_VoCantWaitToPlayAgain()
		{
			_character.PostStateMachineEvent("vo_cant_wait_to_play_again");
		}
		
		public void Character_VoEightMoreAndYoullGet1Extra()
		{
			_character.PostStateMachineEvent("vo_eight_more_and_youll_get_1_extra");
		}
		
		public void Character_VoExtraChipsOnMe()
		{
			_character.PostStateMachineEvent("vo_extra_chips_on_me");
		}
		
		public void Character_VoGet8MoreAndIllAdd3More()
		{
			_character.PostStateMachineEvent("vo_get_8_more_and_Ill_add_3_more");
		}
		
		public void Character_VoNaturalBaccarat()
		{
			_character.PostStateMachineEvent("vo_natural_baccarat");
		}
		
		public void Character_VoOneMoreAndIllGiveYouFour()
		{
			_character.PostStateMachineEvent("vo_one_more_and_Ill_give_you_four");
		}
		
		public void Character_VoPlaceYourBets()
		{
			_character.PostStateMachineEvent("vo_place_your_bets");
		}
		
		public void Character_VoPlayerEight()
		{
			_character.PostStateMachineEvent("vo_player_eight");
		}
		
		public void Character_VoPlayerFive()
		{
			_character.PostStateMachineEvent("vo_player_five");
		}
		
		public void Character_VoPlayerFour()
		{
			_character.PostStateMachineEvent("vo_player_four");
		}
		
		public void Character_VoPlayerNatural()
		{
			_character.PostStateMachineEvent("vo_player_natural");
		}
		
		public void Character_VoPlayerNine()
		{
			_character.PostStateMachineEvent("vo_player_nine");
		}
		
		public void Character_VoPlayerOne()
		{
			_character.PostStateMachineEvent("vo_player_one");
		}
		
		public void Character_VoPlayerSeven()
		{
			_character.PostStateMachineEvent("vo_player_seven");
		}
		
		public void Character_VoPlayerSix()
		{
			_character.PostStateMachineEvent("vo_player_six");
		}
		
		public void Character_VoPlayerThree()
		{
			_character.PostStateMachineEvent("vo_player_three");
		}
		
		public void Character_VoPlayerTwo()
		{
			_character.PostStateMachineEvent("vo_player_two");
		}
		
		public void Character_VoPlayerWins()
		{
			_character.PostStateMachineEvent("vo_player_wins");
		}
		
		public void Character_VoPlayerZero()
		{
			_character.PostStateMachineEvent("vo_player_zero");
		}
		
		public void Character_VoTie()
		{
			_character.PostStateMachineEvent("vo_tie");
		}
		
		public void Character_WinReaction()
		{
			_character.PostStateMachineEvent("win_reaction");
		}
		
		public void Character_AdditionalCardLeftRepeat()
		{
			_character.PostStateMachineEvent("additional_card_left_repeat");
		}
		
		public void Character_AdditionalCardRightRepeat()
		{
			_character.PostStateMachineEvent("additional_card_right_repeat");
		}
		
		public void Character_CoinReactRepeat()
		{
			_character.PostStateMachineEvent("coin_react_repeat");
		}
		
		public void Character_Idle0Repeat()
		{
			_character.PostStateMachineEvent("idle_0_repeat");
		}
		
		public void Character_Idle1Repeat()
		{
			_character.PostStateMachineEvent("idle_1_repeat");
		}
		
		public void Character_Idle2Repeat()
		{
			_character.PostStateMachineEvent("idle_2_repeat");
		}
		
		public void Character_IntroRepeat()
		{
			_character.PostStateMachineEvent("intro_repeat");
		}
		
		public void Character_Show2Repeat()
		{
			_character.PostStateMachineEvent("show_2_repeat");
		}
		
		public void Character_Show4IdleRepeat()
		{
			_character.PostStateMachineEvent("show_4_idle_repeat");
		}
		
		public void Character_Show4InRepeat()
		{
			_character.PostStateMachineEvent("show_4_in_repeat");
		}
		
		public void Character_Show4OutRepeat()
		{
			_character.PostStateMachineEvent("show_4_out_repeat");
		}
		
		public void Character_Show4Out2Repeat()
		{
			_character.PostStateMachineEvent("show_4_out_2_repeat");
		}
		
		public void Character_StaticRepeat()
		{
			_character.PostStateMachineEvent("static_repeat");
		}
		
		public void Character_VoBaccaratTablesAreWaitingRepeat()
		{
			_character.PostStateMachineEvent("vo_baccarat_tables_are_waiting_repeat");
		}
		
		public void Character_VoBankerEightRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_eight_repeat");
		}
		
		public void Character_VoBankerFiveRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_five_repeat");
		}
		
		public void Character_VoBankerFourRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_four_repeat");
		}
		
		public void Character_VoBankerNaturalRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_natural_repeat");
		}
		
		public void Character_VoBankerNineRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_nine_repeat");
		}
		
		public void Character_VoBankerOneRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_one_repeat");
		}
		
		public void Character_VoBankerSevenRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_seven_repeat");
		}
		
		public void Character_VoBankerSixRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_six_repeat");
		}
		
		public void Character_VoBankerThreeRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_three_repeat");
		}
		
		public void Character_VoBankerTwoRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_two_repeat");
		}
		
		public void Character_VoBankerWinsRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_wins_repeat");
		}
		
		public void Character_VoBankerZeroRepeat()
		{
			_character.PostStateMachineEvent("vo_banker_zero_repeat");
		}
		
		public void Character_VoCantWaitToPlayAgainRepeat()
		{
			_character.PostStateMachineEvent("vo_cant_wait_to_play_again_repeat");
		}
		
		public void Character_VoEightMoreAndYoullGet1ExtraRepeat()
		{
			_character.PostStateMachineEvent("vo_eight_more_and_youll_get_1_extra_repeat");
		}
		
		public void Character_VoExtraChipsOnMeRepeat()
		{
			_character.PostStateMachineEvent("vo_extra_chips_on_me_repeat");
		}
		
		public void Character_VoGet8MoreAndIllAdd3MoreRepeat()
		{
			_character.PostStateMachineEvent("vo_get_8_more_and_Ill_add_3_more_repeat");
		}
		
		public void Character_VoNaturalBaccaratRepeat()
		{
			_character.PostStateMachineEvent("vo_natural_baccarat_repeat");
		}
		
		public void Character_VoOneMoreAndIllGiveYouFourRepeat()
		{
			_character.PostStateMachineEvent("vo_one_more_and_Ill_give_you_four_repeat");
		}
		
		public void Character_VoPlaceYourBetsRepeat()
		{
			_character.PostStateMachineEvent("vo_place_your_bets_repeat");
		}
		
		public void Character_VoPlayerEightRepeat()
		{
			_character.PostStateMachineEvent("vo_player_eight_repeat");
		}
		
		public void Character_VoPlayerFiveRepeat()
		{
			_character.PostStateMachineEvent("vo_player_five_repeat");
		}
		
		public void Character_VoPlayerFourRepeat()
		{
			_character.PostStateMachineEvent("vo_player_four_repeat");
		}
		
		public void Character_VoPlayerNaturalRepeat()
		{
			_character.PostStateMachineEvent("vo_player_natural_repeat");
		}
		
		public void Character_VoPlayerNineRepeat()
		{
			_character.PostStateMachineEvent("vo_player_nine_repeat");
		}
		
		public void Character_VoPlayerOneRepeat()
		{
			_character.PostStateMachineEvent("vo_player_one_repeat");
		}
		
		public void Character_VoPlayerSevenRepeat()
		{
			_character.PostStateMachineEvent("vo_player_seven_repeat");
		}
		
		public void Character_VoPlayerSixRepeat()
		{
			_character.PostStateMachineEvent("vo_player_six_repeat");
		}
		
		public void Character_VoPlayerThreeRepeat()
		{
			_character.PostStateMachineEvent("vo_player_three_repeat");
		}
		
		public void Character_VoPlayerTwoRepeat()
		{
			_character.PostStateMachineEvent("vo_player_two_repeat");
		}
		
		public void Character_VoPlayerWinsRepeat()
		{
			_character.PostStateMachineEvent("vo_player_wins_repeat");
		}
		
		public void Character_VoPlayerZeroRepeat()
		{
			_character.PostStateMachineEvent("vo_player_zero_repeat");
		}
		
		public void Character_VoTieRepeat()
		{
			_character.PostStateMachineEvent("vo_tie_repeat");
		}
		
		public void Character_WinReactionRepeat()
		{
			_character.PostStateMachineEvent("win_reaction_repeat");
		}
		
		/// <summary>
		/// Score label states; SetCardsRoundValueAction picks "show" or "transition" based on
		/// whether the label is still in "default".
		/// </summary>
		public void Txt_player_Default()
		{
			_txt_player.PostStateMachineEvent("default");
		}
		
		public void Txt_player_Show()
		{
			_txt_player.PostStateMachineEvent("show");
		}
		
		public void Txt_player_Static()
		{
			_txt_player.PostStateMachineEvent("static");
		}
		
		public void Txt_player_Transition()
		{
			_txt_player.PostStateMachineEvent("transition");
		}
		
		public void Txt_banker_Default()
		{
			_txt_banker.PostStateMachineEvent("default");
		}
		
		public void Txt_banker_Show()
		{
			_txt_banker.PostStateMachineEvent("show");
		}
		
		public void Txt_banker_Static()
		{
			_txt_banker.PostStateMachineEvent("static");
		}
		
		public void Txt_banker_Transition()
		{
			_txt_banker.PostStateMachineEvent("transition");
		}
		
		/// <summary>
		/// Progress-bar end piece states.
		/// </summary>
		public void Bar_end_Default()
		{
			_bar_end.PostStateMachineEvent("default");
		}
		
		public void Bar_end_Anim()
		{
			_bar_end.PostStateMachineEvent("anim");
		}
		
		public void Bar_end_Hide()
		{
			_bar_end.PostStateMachineEvent("hide");
		}
		
		/// <summary>
		/// SetChipProgressData posts "gold" and "default" here as the chip count changes.
		/// </summary>
		public void Coin_change_Default()
		{
			_coin_change.PostStateMachineEvent("default");
		}
		
		public void Coin_change_Gold()
		{
			_coin_change.PostStateMachineEvent("gold");
		}
		
		public void Coin_change_GoldWin()
		{
			_coin_change.PostStateMachineEvent("gold_win");
		}
		
		public void Fx_Default()
		{
			_fx.PostStateMachineEvent("default");
		}
		
		public void Fx_Show()
		{
			_fx.PostStateMachineEvent("show");
		}
		
		/// <summary>
		/// Bet widget states: ChangeBetState uses "on" and "off", GetWinBetsAction uses "win",
		/// "lose" and "chance_on", and ResetRoundAction waits on the matching hide states.
		/// </summary>
		public void Player_pair_btn_Default()
		{
			_player_pair_btn.PostStateMachineEvent("default");
		}
		
		public void Player_pair_btn_On()
		{
			_player_pair_btn.PostStateMachineEvent("on");
		}
		
		public void Player_pair_btn_Off()
		{
			_player_pair_btn.PostStateMachineEvent("off");
		}
		
		public void Player_pair_btn_Win()
		{
			_player_pair_btn.PostStateMachineEvent("win");
		}
		
		public void Player_pair_btn_WinHide()
		{
			_player_pair_btn.PostStateMachineEvent("win_hide");
		}
		
		public void Player_pair_btn_Lose()
		{
			_player_pair_btn.PostStateMachineEvent("lose");
		}
		
		public void Player_pair_btn_LoseHide()
		{
			_player_pair_btn.PostStateMachineEvent("lose_hide");
		}
		
		public void Player_pair_btn_ChanceOn()
		{
			_player_pair_btn.PostStateMachineEvent("chance_on");
		}
		
		public void Player_pair_btn_ChanceHide()
		{
			_player_pair_btn.PostStateMachineEvent("chance_hide");
		}
		
		public void Player_btn_Default()
		{
			_player_btn.PostStateMachineEvent("default");
		}
		
		public void Player_btn_On()
		{
			_player_btn.PostStateMachineEvent("on");
		}
		
		public void Player_btn_Off()
		{
			_player_btn.PostStateMachineEvent("off");
		}
		
		public void Player_btn_Win()
		{
			_player_btn.PostStateMachineEvent("win");
		}
		
		public void Player_btn_WinHide()
		{
			_player_btn.PostStateMachineEvent("win_hide");
		}
		
		public void Player_btn_Lose()
		{
			_player_btn.PostStateMachineEvent("lose");
		}
		
		public void Player_btn_LoseHide()
		{
			_player_btn.PostStateMachineEvent("lose_hide");
		}
		
		public void Player_btn_ChanceOn()
		{
			_player_btn.PostStateMachineEvent("chance_on");
		}
		
		public void Player_btn_ChanceHide()
		{
			_player_btn.PostStateMachineEvent("chance_hide");
		}
		
		public void Tie_btn_Default()
		{
			_tie_btn.PostStateMachineEvent("default");
		}
		
		public void Tie_btn_On()
		{
			_tie_btn.PostStateMachineEvent("on");
		}
		
		public void Tie_btn_Off()
		{
			_tie_btn.PostStateMachineEvent("off");
		}
		
		public void Tie_btn_Win()
		{
			_tie_btn.PostStateMachineEvent("win");
		}
		
		public void Tie_btn_WinHide()
		{
			_tie_btn.PostStateMachineEvent("win_hide");
		}
		
		public void Tie_btn_Lose()
		{
			_tie_btn.PostStateMachineEvent("lose");
		}
		
		public void Tie_btn_LoseHide()
		{
			_tie_btn.PostStateMachineEvent("lose_hide");
		}
		
		public void Tie_btn_ChanceOn()
		{
			_tie_btn.PostStateMachineEvent("chance_on");
		}
		
		public void Tie_btn_ChanceHide()
		{
			_tie_btn.PostStateMachineEvent("chance_hide");
		}
		
		public void Banker_btn_Default()
		{
			_banker_btn.PostStateMachineEvent("default");
		}
		
		public void Banker_btn_On()
		{
			_banker_btn.PostStateMachineEvent("on");
		}
		
		public void Banker_btn_Off()
		{
			_banker_btn.PostStateMachineEvent("off");
		}
		
		public void Banker_btn_Win()
		{
			_banker_btn.PostStateMachineEvent("win");
		}
		
		public void Banker_btn_WinHide()
		{
			_banker_btn.PostStateMachineEvent("win_hide");
		}
		
		public void Banker_btn_Lose()
		{
			_banker_btn.PostStateMachineEvent("lose");
		}
		
		public void Banker_btn_LoseHide()
		{
			_banker_btn.PostStateMachineEvent("lose_hide");
		}
		
		public void Banker_btn_ChanceOn()
		{
			_banker_btn.PostStateMachineEvent("chance_on");
		}
		
		public void Banker_btn_ChanceHide()
		{
			_banker_btn.PostStateMachineEvent("chance_hide");
		}
		
		public void Banker_pair_btn_Default()
		{
			_banker_pair_btn.PostStateMachineEvent("default");
		}
		
		public void Banker_pair_btn_On()
		{
			_banker_pair_btn.PostStateMachineEvent("on");
		}
		
		public void Banker_pair_btn_Off()
		{
			_banker_pair_btn.PostStateMachineEvent("off");
		}
		
		public void Banker_pair_btn_Win()
		{
			_banker_pair_btn.PostStateMachineEvent("win");
		}
		
		public void Banker_pair_btn_WinHide()
		{
			_banker_pair_btn.PostStateMachineEvent("win_hide");
		}
		
		public void Banker_pair_btn_Lose()
		{
			_banker_pair_btn.PostStateMachineEvent("lose");
		}
		
		public void Banker_pair_btn_LoseHide()
		{
			_banker_pair_btn.PostStateMachineEvent("lose_hide");
		}
		
		public void Banker_pair_btn_ChanceOn()
		{
			_banker_pair_btn.PostStateMachineEvent("chance_on");
		}
		
		public void Banker_pair_btn_ChanceHide()
		{
			_banker_pair_btn.PostStateMachineEvent("chance_hide");
		}
		
		public void Close_button_Up()
		{
			_close_button.PostStateMachineEvent("up");
		}
		
		public void Close_button_Dis()
		{
			_close_button.PostStateMachineEvent("dis");
		}
		
		public void Btn_info_Up()
		{
			_btn_info.PostStateMachineEvent("up");
		}
		
		public void Gamebtn_sound_On()
		{
			_gamebtn_sound.PostStateMachineEvent("on");
		}
		
		public void Gamebtn_sound_Off()
		{
			_gamebtn_sound.PostStateMachineEvent("off");
		}
		
		public void Btn_deal_Up()
		{
			_btn_deal.PostStateMachineEvent("up");
		}
		
		/// <summary>
		/// Tooltip panels: show_0 is used in the intro, show_1 in ShowMoreCoins, show_2 and show_3
		/// in Confirm, and show_4 after a cancelled round.
		/// </summary>
		public void Tooltips_Default()
		{
			_tooltips.PostStateMachineEvent("default");
		}
		
		public void Tooltips_Show0()
		{
			_tooltips.PostStateMachineEvent("show_0");
		}
		
		public void Tooltips_Show1()
		{
			_tooltips.PostStateMachineEvent("show_1");
		}
		
		public void Tooltips_Show2()
		{
			_tooltips.PostStateMachineEvent("show_2");
		}
		
		public void Tooltips_Show3()
		{
			_tooltips.PostStateMachineEvent("show_3");
		}
		
		public void Tooltips_Show4()
		{
			_tooltips.PostStateMachineEvent("show_4");
		}
		
		public void Btn_start_Up()
		{
			_btn_start.PostStateMachineEvent("up");
		}
		
		public void Btn_collect_Up()
		{
			_btn_collect.PostStateMachineEvent("up");
		}
		
		public void Btn_play_Up()
		{
			_btn_play.PostStateMachineEvent("up");
		}
		
		public void Coin_add_Default()
		{
			_coin_add.PostStateMachineEvent("default");
		}
		
		public void Coin_add_Show()
		{
			_coin_add.PostStateMachineEvent("show");
		}
		
		public void Lobby_button_Default()
		{
			_lobby_button.PostStateMachineEvent("default");
		}
		
		public void Lobby_button_Up()
		{
			_lobby_button.PostStateMachineEvent("up");
		}
		
		public void Sound_bg_Default()
		{
			_sound_bg.PostStateMachineEvent("default");
		}
		
		public void Sound_bg_Play()
		{
			_sound_bg.PostStateMachineEvent("play");
		}
		
		/// <summary>
		/// Bet sound node: GetWinBetsAction posts "win" and ResetRoundAction returns it to
		/// "default".
		/// </summary>
		public void Bet_sound_Default()
		{
			_bet_sound.PostStateMachineEvent("default");
		}
		
		public void Bet_sound_Add()
		{
			_bet_sound.PostStateMachineEvent("add");
		}
		
		public void Bet_sound_Removed()
		{
			_bet_sound.PostStateMachineEvent("removed");
		}
		
		public void Bet_sound_Win()
		{
			_bet_sound.PostStateMachineEvent("win");
		}
		
		/// <summary>
		/// Voice line states; the action builders build several of these names from card totals and
		/// winner results.
		/// </summary>
		public void Vo_sounds_Default()
		{
			_vo_sounds.PostStateMachineEvent("default");
		}
		
		public void Vo_sounds_VoIntro()
		{
			_vo_sounds.PostStateMachineEvent("vo_intro");
		}
		
		public void Vo_sounds_VoPlaceYourBets()
		{
			_vo_sounds.PostStateMachineEvent("vo_place_your_bets");
		}
		
		public void Vo_sounds_VoNaturalBaccarat()
		{
			_vo_sounds.PostStateMachineEvent("vo_natural_baccarat");
		}
		
		public void Vo_sounds_AdditionalCardRight()
		{
			_vo_sounds.PostStateMachineEvent("additional_card_right");
		}
		
		public void Vo_sounds_AdditionalCardLeft()
		{
			_vo_sounds.PostStateMachineEvent("additional_card_left");
		}
		
		public void Vo_sounds_VoTie()
		{
			_vo_sounds.PostStateMachineEvent("vo_tie");
		}
		
		public void Vo_sounds_VoPlayerWins()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_wins");
		}
		
		public void Vo_sounds_VoBankerWins()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_wins");
		}
		
		public void Vo_sounds_VoBankerZero()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_zero");
		}
		
		public void Vo_sounds_VoBankerOne()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_one");
		}
		
		public void Vo_sounds_VoBankerTwo()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_two");
		}
		
		public void Vo_sounds_VoBankerThree()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_three");
		}
		
		public void Vo_sounds_VoBankerFour()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_four");
		}
		
		public void Vo_sounds_VoBankerFive()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_five");
		}
		
		public void Vo_sounds_VoBankerSix()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_six");
		}
		
		public void Vo_sounds_VoBankerSeven()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_seven");
		}
		
		public void Vo_sounds_VoBankerEight()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_eight");
		}
		
		public void Vo_sounds_VoBankerNine()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_nine");
		}
		
		public void Vo_sounds_VoBankerNatural()
		{
			_vo_sounds.PostStateMachineEvent("vo_banker_natural");
		}
		
		public void Vo_sounds_VoPlayerZero()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_zero");
		}
		
		public void Vo_sounds_VoPlayerOne()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_one");
		}
		
		public void Vo_sounds_VoPlayerTwo()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_two");
		}
		
		public void Vo_sounds_VoPlayerThree()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_three");
		}
		
		public void Vo_sounds_VoPlayerFour()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_four");
		}
		
		public void Vo_sounds_VoPlayerFive()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_five");
		}
		
		public void Vo_sounds_VoPlayerSix()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_six");
		}
		
		public void Vo_sounds_VoPlayerSeven()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_seven");
		}
		
		public void Vo_sounds_VoPlayerEight()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_eight");
		}
		
		public void Vo_sounds_VoPlayerNine()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_nine");
		}
		
		public void Vo_sounds_VoPlayerNatural()
		{
			_vo_sounds.PostStateMachineEvent("vo_player_natural");
		}
		
		public void Vo_sounds_VoBaccaratTablesAreWaiting()
		{
			_vo_sounds.PostStateMachineEvent("vo_baccarat_tables_are_waiting");
		}
		
		public void Vo_sounds_VoCantWaitToPlayAgain()
		{
			_vo_sounds.PostStateMachineEvent("vo_cant_wait_to_play_again");
		}
		
		/// <summary>
		/// Tooltip voice lines; Confirm posts vo_ followed by its count, which must match one of
		/// these states.
		/// </summary>
		public void Vo_tooltips_Default()
		{
			_vo_tooltips.PostStateMachineEvent("default");
		}
		
		public void Vo_tooltips_Vo0()
		{
			_vo_tooltips.PostStateMachineEvent("vo_0");
		}
		
		public void Vo_tooltips_Vo1()
		{
			_vo_tooltips.PostStateMachineEvent("vo_1");
		}
		
		public void Vo_tooltips_Vo2()
		{
			_vo_tooltips.PostStateMachineEvent("vo_2");
		}
		
		public void Vo_tooltips_Vo3()
		{
			_vo_tooltips.PostStateMachineEvent("vo_3");
		}
		
		public void Vo_tooltips_Vo4()
		{
			_vo_tooltips.PostStateMachineEvent("vo_4");
		}
		
		public void Vo_tooltips_Vo5()
		{
			_vo_tooltips.PostStateMachineEvent("vo_5");
		}
		
		public void Vo_tooltips_Vo6()
		{
			_vo_tooltips.PostStateMachineEvent("vo_6");
		}
		
		/// <summary>
		/// Deal node states: cart_4 plays with the first deal and cart_1 with each extra card.
		/// </summary>
		public void Deal_Default()
		{
			_deal.PostStateMachineEvent("default");
		}
		
		public void Deal_Cart1()
		{
			_deal.PostStateMachineEvent("cart_1");
		}
		
		public void Deal_Cart4()
		{
			_deal.PostStateMachineEvent("cart_4");
		}
		
		public void Btn_sound_Default()
		{
			_btn_sound.PostStateMachineEvent("default");
		}
		
		public void Btn_sound_Play()
		{
			_btn_sound.PostStateMachineEvent("play");
		}
		
		public void Render_win_item_Default()
		{
			_render_win_item.PostStateMachineEvent("default");
		}
		
		public void Render_win_item_Show()
		{
			_render_win_item.PostStateMachineEvent("show");
		}
		
		public void Render_win_item_Show0()
		{
			_render_win_item.PostStateMachineEvent("show_0");
		}
		
		public void Render_chance_item_Default()
		{
			_render_chance_item.PostStateMachineEvent("default");
		}
		
		public void Render_chance_item_Show()
		{
			_render_chance_item.PostStateMachineEvent("show");
		}
		#endregion State_Handlers

/// <summary>
/// Nodes at the scene root come from _sceneObject, most others from _game, and nested ones from the
/// progress bar, tooltips and score label nodes, so each parent must be bound before its children.
/// Both score label texts use the id "txt" and are told apart only by their parent.
/// base.InitializeComponents runs after all fields are set.
/// </summary>
protected override void InitializeComponents()
        {
			_game                = _sceneObject.FindById<ControlNode>("game");
			_sound_bg            = _sceneObject.FindById<ControlNode>("sound_bg");
			_bet_sound           = _sceneObject.FindById<ControlNode>("bet_sound");
			_vo_sounds           = _sceneObject.FindById<ControlNode>("vo_sounds");
			_vo_tooltips         = _sceneObject.FindById<ControlNode>("vo_tooltips");
			_deal                = _sceneObject.FindById<ControlNode>("deal");
			_btn_sound           = _sceneObject.FindById<ControlNode>("btn_sound");
			_rT_win_item         = _sceneObject.FindById<RenderTargetNode>("RT_win_item");
			_rT_chance_item      = _sceneObject.FindById<RenderTargetNode>("RT_chance_item");
			_character           = _game.FindById<ControlNode>("character");
			_txt_player          = _game.FindById<ControlNode>("txt_player");
			_txt_banker          = _game.FindById<ControlNode>("txt_banker");
			_card_holder_2       = _game.FindById<ContainerNode>("card_holder_2");
			_card_holder_0       = _game.FindById<ContainerNode>("card_holder_0");
			_card_holder_1       = _game.FindById<ContainerNode>("card_holder_1");
			_card_holder_3       = _game.FindById<ContainerNode>("card_holder_3");
			_card_holder_4       = _game.FindById<ContainerNode>("card_holder_4");
			_card_holder_5       = _game.FindById<ContainerNode>("card_holder_5");
			_progress_bar        = _game.FindById<ProgressBarNode>("progress_bar");
			_player_pair_btn     = _game.FindById<WidgetNode>("player_pair_btn");
			_player_btn          = _game.FindById<WidgetNode>("player_btn");
			_tie_btn             = _game.FindById<WidgetNode>("tie_btn");
			_banker_btn          = _game.FindById<WidgetNode>("banker_btn");
			_banker_pair_btn     = _game.FindById<WidgetNode>("banker_pair_btn");
			_txt_chipValue       = _game.FindById<BitmapTextNode>("txt_chipValue");
			_txt_won             = _game.FindById<BitmapTextNode>("txt_won");
			_txt_chips           = _game.FindById<BitmapTextNode>("txt_chips");
			_close_button        = _game.FindById<ButtonNode>("close_button");
			_btn_info            = _game.FindById<ButtonNode>("btn_info");
			_gamebtn_sound       = _game.FindById<WidgetNode>("btn_sound");
			_btn_deal            = _game.FindById<ButtonNode>("btn_deal");
			_tooltips            = _game.FindById<ControlNode>("tooltips");
			_coin_add            = _game.FindById<ControlNode>("coin_add");
			_info_holder         = _game.FindById<ContainerNode>("info_holder");
			_lobby_button        = _game.FindById<ButtonNode>("lobby_button");
			_render_win_item     = _rT_win_item.FindById<ControlNode>("render_win_item");
			_render_chance_item  = _rT_chance_item.FindById<ControlNode>("render_chance_item");
			_finishAnim          = _progress_bar.FindById<SpriteNode>("finishAnim");
			_bar_end             = _progress_bar.FindById<ControlNode>("bar_end");
			_coin_change         = _progress_bar.FindById<ControlNode>("coin_change");
			_fx                  = _progress_bar.FindById<ControlNode>("fx");
			_btn_start           = _tooltips.FindById<ButtonNode>("btn_start");
			_txt_extra           = _tooltips.FindById<BitmapTextNode>("txt_extra");
			_btn_collect         = _tooltips.FindById<ButtonNode>("btn_collect");
			_btn_play            = _tooltips.FindById<ButtonNode>("btn_play");
			_txt_playertxt       = _txt_player.FindById<BitmapTextNode>("txt");
			_txt_bankertxt       = _txt_banker.FindById<BitmapTextNode>("txt");

base.InitializeComponents();
        }
    }
}
