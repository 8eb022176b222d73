/*
 * Drives the baccarat info screen. It looks up its scene nodes by id, shows the chip count and a
 * progress bar from the game model, fills the average-bet texts and posts named events to the
 * scene's state machines to play animations. The constructor starts the info and preloader show
 * states, WithData then supplies the model, and SetAverageBet hides the preloader once a bet value
 * arrives. When WithData asked for the coin animation, OnShow runs it and then closes the view;
 * the close button leads to the same DoClose. DoClose awaits the info node's hide animation before
 * the base close runs, and it guards against running twice.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ContentSystem.Scenes;
using SF.Common.UI;
using BRITEVEX.Baccarat.Model;

namespace BRITEVEX.Baccarat.UI.View
{
    /// <summary>
    /// The {0} in the pattern fills the part of the folder name after BaccaratService_. The second
    /// attribute registers one concrete path that fits the pattern, built with the V3 screen
    /// constructor and scene version.
    /// </summary>
    [SceneResourcePathPattern("BaccaratModule/BaccaratService_{0}/info@.object")]
    [SceneResource(
        "BaccaratModule/BaccaratService_491/info@.object",
        ScreenConstructor.V3, SceneVersion.V3)]
    public class BaccaratInfoView : BaccaratViewBase
    {
        #region Fields

        /// <summary>
        /// WithData stores this and OnShow reads it for the chip amount passed to the coin
        /// animation. It is set whenever _showCoinAnimation is true, because the same WithData call
        /// assigns both.
        /// </summary>
        private BaccaratGameModel _model;
        /// <summary>
        /// True only when the last WithData call asked for the coin animation. OnShow then plays it
        /// and closes the view by itself.
        /// </summary>
        private bool _showCoinAnimation;
        /// <summary>
        /// Set when DoClose starts, so a second call while the view is hiding returns early.
        /// </summary>
        private bool _isClosing;

        #endregion

        #region Internal

        /// <summary>
        /// Public node handles that InitializeComponents fills through scene id lookups. Each
        /// declared type must match the node with that id in the scene file, and every method below
        /// assumes these fields are already set.
        /// </summary>
        public ControlNode _info;
        public ControlNode _sound_bg;
        public ControlNode _character;
        public ProgressBarNode _progress_bar;
        public ButtonNode _btn_info;
        public ControlNode _text;
        public BitmapTextNode _txt_chips;
        public ButtonNode _close_button;
        public ControlNode _btn_sound;
        public ControlNode _coin_add;
        public ControlNode _preloader;
        public ContainerNode _info_holder;
        public SpriteNode _finishAnim;
        public ControlNode _bar_end;
        public ControlNode _coin_change;
        public ControlNode _fx;
        public BitmapTextNode _txt_chipValue;
        public BitmapTextNode _txt_avarage;

        /// <summary>
        /// The fields used here come from InitializeComponents, so they must be filled before this
        /// body runs. Each click handler is attached once here; the close handler removes itself on
        /// its first click.
        /// </summary>
        public BaccaratInfoView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _close_button.Clicked += OnBackToGameClicked;
            _btn_info.Clicked      += OnBtnInfoClicked;
            // The preloader stays shown until SetAverageBet hides it. The info node enters its
            // show state at construction, before WithData or OnShow.
            Preloader_Show();
            Info_Show();
        }

        /// <summary>
        /// This is async void, so the caller cannot await it or catch its exceptions. Without the
        /// coin animation nothing happens here, and the view stays open until the close button is
        /// clicked.
        /// </summary>
        public override async void OnShow()
        {
            if (_showCoinAnimation)
            {
                // Passes the full chip amount together with the coin, bar-end, character and
                // progress bar nodes. The close below waits for this await, so the view closes
                // only after the animation completes.
                await CoinAnimation(_model.ChipsAmount, _coin_add, _coin_change, _bar_end, _character, _progress_bar);
                // If the player already pressed close, the _isClosing or IsDisposed check in
                // DoClose makes this call return at once.
                DoClose(Unit.Nothing);
            }
        }

        /// <summary>
        /// Returns this so the call can be chained. The chip text always shows the full amount,
        /// while the bar value is one less when the coin animation will run. For example,
        /// ChipsAmount 5 with the animation gives text 5 and bar value 4; without it, the bar also
        /// gets 5.
        /// </summary>
        public override BaccaratViewBase WithData(BaccaratGameModel model, bool withCoinAnimation)
        {
            _showCoinAnimation = withCoinAnimation;
            _txt_chips.TextRenderer.Text = model.ChipsAmount.ToCommaSeparatedString();
            
            var extra = model.ChipsAmount;
            if (withCoinAnimation)
            {
                // The bar starts one below the amount that OnShow later hands to CoinAnimation.
                extra--;
            }
            // The arguments go in as 0, extra and the fixed 77; only extra depends on the model.
            _progress_bar.Numeric.SetValues(0, extra, 77);
            // Only a positive value switches the coin node to its gold state. For example,
            // ChipsAmount 1 with the animation gives extra 0, which leaves the coin node
            // unchanged; nothing here resets it for a zero value.
            if (extra > 0)
            {
                Coin_change_Gold();
            }
            
            // Assigned after the UI updates. OnShow reads it later, so WithData must run before
            // OnShow when the animation is wanted.
            _model = model;
            return this;
        }

        /// <summary>
        /// Hides the preloader shown by the constructor and writes two texts from the bet. For
        /// example, a bet of 250 shows 250 as the average and 2000 (250 * 8) as the chip value,
        /// each formatted through ToCommaSeparatedString.
        /// </summary>
        public override void SetAverageBet(double bet)
        {
            Preloader_Hide();
            _txt_avarage.TextRenderer.Text  = bet.ToCommaSeparatedString();
            _txt_chipValue.TextRenderer.Text = (bet * 8).ToCommaSeparatedString();
        }

        /// <summary>
        /// This can run twice, once from the close button and once after the coin animation. The
        /// _isClosing check stops a second close while the first is hiding, and IsDisposed one after.
        /// </summary>
        public override async void DoClose(Unit result)
        {
            if (IsDisposed || _isClosing)
                return;
            // Set before the first await, so a call that arrives during the hide animation sees
            // it. No code in this class clears the flag again.
            _isClosing = true;
            
            // The base close runs only after the info node finishes its hide state, so the
            // animation plays before the view goes away.
            await _info.PostStateMachineEventAsync("hide");
            
            // Passes the caller's result on unchanged; both callers in this class pass
            // Unit.Nothing.
            base.DoClose(result);
        }

        #endregion

        #region CallBacks

        /// <summary>
        /// Removing the handler first means later clicks do nothing, even before DoClose has
        /// finished the hide animation.
        /// </summary>
        private void OnBackToGameClicked()
        {
            _close_button.Clicked -= OnBackToGameClicked;
            
            DoClose(Unit.Nothing);
        }

        #endregion

        #region StateMachineEvents

        /// <summary>
        /// Each method in this region posts one fixed event name to a node's state machine without
        /// waiting for it. DoClose posts the same hide event as Info_Hide but awaits its
        /// completion.
        /// </summary>
        public void Info_Default()
        {
            _info.PostStateMachineEvent("default");
        }

        public void Info_Show()
        {
            _info.PostStateMachineEvent("show");
        }

        public void Info_Idle()
        {
            _info.PostStateMachineEvent("idle");
        }

        public void Info_Hide()
        {
            _info.PostStateMachineEvent("hide");
        }

        #region character

        /// <summary>
        /// Each method posts one event to the character node, named in snake case after the method;
        /// for example, Character_Show4Out2 posts show_4_out_2.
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

        /// <summary>
        /// The vo_ events cover banker and player totals from zero to nine, naturals, wins, a tie
        /// and several phrases. Each string must match a state name in the character node's state
        /// machine.
        /// </summary>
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

        /// <summary>
        /// The Repeat methods post the same names as the methods above with a _repeat suffix; for
        /// example, Character_IntroRepeat posts intro_repeat.
        /// </summary>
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

        #endregion

        #region Bar_end

        /// <summary>
        /// The bar end, coin change and fx nodes sit under the progress bar, which is where
        /// InitializeComponents finds them.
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

        #endregion

        #region Coin_change

        public void Coin_change_Default()
        {
            _coin_change.PostStateMachineEvent("default");
        }

        /// <summary>
        /// WithData calls this when the bar value is positive.
        /// </summary>
        public void Coin_change_Gold()
        {
            _coin_change.PostStateMachineEvent("gold");
        }

        public void Coin_change_GoldWin()
        {
            _coin_change.PostStateMachineEvent("gold_win");
        }

        #endregion

        #region Fx

        public void Fx_Default()
        {
            _fx.PostStateMachineEvent("default");
        }

        public void Fx_Show()
        {
            _fx.PostStateMachineEvent("show");
        }

        #endregion

        /// <summary>
        /// Posts up to the info button's state machine; the click itself is handled through the
        /// button's Clicked event.
        /// </summary>
        public void Btn_info_Up()
        {
            _btn_info.PostStateMachineEvent("up");
        }

        #region Text

        public void Text_Default()
        {
            _text.PostStateMachineEvent("default");
        }

        public void Text_Static()
        {
            _text.PostStateMachineEvent("static");
        }

        public void Text_Show()
        {
            _text.PostStateMachineEvent("show");
        }

        #endregion

        /// <summary>
        /// The Clicked subscription of this button changes only in the constructor and in
        /// OnBackToGameClicked, not through these state events.
        /// </summary>
        public void Close_button_Up()
        {
            _close_button.PostStateMachineEvent("up");
        }

        public void Close_button_Dis()
        {
            _close_button.PostStateMachineEvent("dis");
        }

        public void Btn_sound_Default()
        {
            _btn_sound.PostStateMachineEvent("default");
        }

        public void Btn_sound_Play()
        {
            _btn_sound.PostStateMachineEvent("play");
        }

        public void Coin_add_Default()
        {
            _coin_add.PostStateMachineEvent("default");
        }

        public void Coin_add_Show()
        {
            _coin_add.PostStateMachineEvent("show");
        }

        /// <summary>
        /// The constructor calls Preloader_Show and SetAverageBet calls Preloader_Hide; nothing in
        /// this class calls Preloader_Default.
        /// </summary>
        public void Preloader_Default()
        {
            _preloader.PostStateMachineEvent("default");
        }

        public void Preloader_Show()
        {
            _preloader.PostStateMachineEvent("show");
        }

        public void Preloader_Hide()
        {
            _preloader.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// The sound_bg node is looked up from the scene root, not under the info node.
        /// </summary>
        public void Sound_bg_Default()
        {
            _sound_bg.PostStateMachineEvent("default");
        }

        public void Sound_bg_Play()
        {
            _sound_bg.PostStateMachineEvent("play");
        }

        #endregion

        /// <summary>
        /// Looks up each node by id in a fixed tree. Info and sound_bg come from the scene root,
        /// most controls from under info, bar_end, coin_change, fx and finishAnim from under the
        /// progress bar, and the two bet texts from under text. A parent must be found before its
        /// children, so the lookups cannot be freely reordered.
        /// </summary>
        protected override void InitializeComponents()
        {
            _info      = _sceneObject.FindById<ControlNode>("info");
            _sound_bg  = _sceneObject.FindById<ControlNode>("sound_bg");
            _character = _info.FindById<ControlNode>("character");
            _progress_bar = _info.FindById<ProgressBarNode>("progress_bar");
            _btn_info = _info.FindById<ButtonNode>("btn_info");
            _text = _info.FindById<ControlNode>("text");
            _txt_chips = _info.FindById<BitmapTextNode>("txt_chips");
            _close_button = _info.FindById<ButtonNode>("close_button");
            _btn_sound = _info.FindById<ControlNode>("btn_sound");
            _coin_add = _info.FindById<ControlNode>("coin_add");
            // The id here starts with a capital P, unlike the other ids, and the lookup uses it
            // exactly as written.
            _preloader = _info.FindById<ControlNode>("Preloader");
            _info_holder = _info.FindById<ContainerNode>("info_holder");
            _finishAnim = _progress_bar.FindById<SpriteNode>("finishAnim");
            _bar_end = _progress_bar.FindById<ControlNode>("bar_end");
            _coin_change = _progress_bar.FindById<ControlNode>("coin_change");
            _fx = _progress_bar.FindById<ControlNode>("fx");
            _txt_chipValue = _text.FindById<BitmapTextNode>("txt_chipValue");
            _txt_avarage = _text.FindById<BitmapTextNode>("txt_avarage");
            // The base initialization runs only after every field here is set.
            base.InitializeComponents();
        }
    }
}
