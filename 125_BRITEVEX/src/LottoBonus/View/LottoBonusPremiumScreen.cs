/*
 * Drives a premium lotto-bonus screen: it looks up scene nodes, then steers their state machines
 * by posting named events and reacts to events the animations raise back. Init (or InitRestore for
 * a resumed session) fills the globe with balls, computes each ball's final multiplier from the
 * base multiplier and the Pras, SlotoClub and Trs bonuses, and registers animation callbacks. A
 * "badgesAnim" event starts a badge chain that ends in the fx_ball animation, whose per-step
 * events reveal multiplied values rank by rank before the buy button appears. Buy clicks become
 * shuffle requests once PrepareShuffle has run, and InitFinishBalls plus AddEventFiltersToWinBalls
 * run the win summary that counts the prize up. Shared state that ties these steps together is
 * _balls, the swappable AnimatingBalls list and _lottoBonusInitData, which
 * CalculateFinalMultiplier reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.SceneView;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;
using Monosyne.Content;
using ContentSystem.Scenes;
using SF.Common.Navigation;

namespace BRITEVEX.LottoBonus.View
{
    [SceneResource(
        @"LottoBonus/PremiumBonusScreen/scene@.object",
        constructor: ScreenConstructor.SceneObject,
        sceneVersion: SceneVersion.Iteration3)]
    public class LottoBonusPremiumScreen : LottoBonusScreenBase, IBalanceIndication
    {
        /// <summary>
        /// Used both as a state id, to find the glow state of the first ball, and as an event name,
        /// to enter that state.
        /// </summary>
        private const string GlowKey = "glow";
        private const string ShowEmptyKey = "ShowEmpty";
        private const string ShowStaticKey = "ShowStatic";
        /// <summary>
        /// Raised by the ball_states node once the win-ball summary has played; it starts the
        /// count-up of the win text.
        /// </summary>
        private const string BallStatesAnimDoneEvent = "BallStatesDone";
        /// <summary>
        /// The number of winning balls is appended, so three winners listen for "FinishBallDone3".
        /// </summary>
        private const string FinishBallAnimDoneEventPattern = "FinishBallDone";
        /// <summary>
        /// The number of winning balls is appended to form the ball_states event, for example
        /// "ball_3", the same text Ball_states_Ball3 posts.
        /// </summary>
        private const string BallIdPattern = "ball_";
        /// <summary>
        /// Shared by the fade node and the balance indication animator, so both dim the screen to
        /// the same level.
        /// </summary>
        private const float FadeValue = 0.8f;
        private const int FadeDrawOrder = 1000;
        /// <summary>
        /// Passed as the duration of the win-text digit animation in the BallStatesDone handler.
        /// </summary>
        private const int FinalTextAnimationDuration = 1500;

        /// <summary>
        /// Ball widgets in the order they were created; an index here names a slot in
        /// AnimatingBalls, and _positionToIdMap chooses which slot each rank lands in. The 20 is
        /// only an initial capacity and does not fix the count.
        /// </summary>
        private readonly List<LottoBonusBall> _balls;
        /// <summary>
        /// Copies of the settings' ball models carrying the final multiplier from
        /// CalculateFinalMultiplier; the fx_ball callbacks take values from this list by rank.
        /// </summary>
        private readonly List<LottoBonusBallModel> _trsMultipliedBallModel;
        /// <summary>
        /// Cancelled by FinishAnimations; the glow callback registered in Init checks it and skips
        /// its setup once cancelled.
        /// </summary>
        private readonly CancellationTokenSource _cancellationToken;
        /// <summary>
        /// Full-screen fade layer with draw order 1000, so it draws above lower-ordered nodes.
        /// </summary>
        private readonly FadeNode _fadeSceneObject;
        /// <summary>
        /// Maps a rank (0 = highest multiplier after a descending sort) to an index in _balls.
        /// Ranks alternate between the two ends and meet in the middle: rank 0 goes to index 10,
        /// rank 1 to 0, rank 2 to 9, and rank 10 to 5. Its 11 entries match the 11-node
        /// AnimatingBalls list, so at most 11 ranks can be placed.
        /// </summary>
        private readonly List<int> _positionToIdMap = new List<int> {10, 0, 9, 1, 8, 2, 7, 3, 6, 4, 5};

        /// <summary>
        /// Set by PrepareShuffle; from then on a buy click raises a shuffle request instead of
        /// BuyButtonClicked.
        /// </summary>
        private bool _isShuffle;
        /// <summary>
        /// Chooses which badge event shows the Pras multiplier in ShowPrasMultiplierBadge.
        /// </summary>
        private bool _isInnerCircleIndicationActive;

        private SoundPlayerNode _bgSound;
        private LottoBonusBallModel[] _lottoBonusBallModels;
        private LottoBonusInitData _lottoBonusInitData;

        /// <summary>
        /// Chooses between the SlotoBucks button (_buyBtnSb) and the regular one (_buyBtn)
        /// everywhere a button is touched. Only Init assigns it.
        /// </summary>
        private bool _canBePurchaseWithSlotoBucks;

        /// <summary>
        /// This field and the public node fields below are filled by InitializeComponents through
        /// id lookups under their parent nodes, and they stay null until it runs.
        /// </summary>
        public ControlNode _lottobonus;

        public ControlNode _sound_money;
        public ControlNode _containerAnimation;
        public ControlNode _sound_count;
        public ControlNode _sound_bg;
        public ControlNode _globeMc;
        public ControlNode _intro_info_txt;
        public ControlNode _buy_btn_anim;
        public ControlNode _fx_ball;
        public ControlNode _badges;
        public ButtonNode _closeBtn;
        public BitmapTextNode _txt_you_total_prize;
        public BitmapTextNode _your_special_bonus;
        public ButtonNode _btn_collect;
        public BitmapTextNode _txt_win;
        public ControlNode _ball_states;
        public ContainerNode _sphereWidth;
        public ControlNode _ball2Animation;
        public ControlNode _ball1Animation;
        public ControlNode _ball4Animation;
        public ControlNode _ball3Animation;
        public ControlNode _ball6Animation;
        public ControlNode _ball5Animation;
        public ControlNode _ball8Animation;
        public ControlNode _ball7Animation;
        public ControlNode _ball10Animation;
        public ControlNode _ball9Animation;
        public ControlNode _ball19Animation;
        public ControlNode _ball20Animation;
        public ControlNode _ball17Animation;
        public ControlNode _ball18Animation;
        public ControlNode _ball15Animation;
        public ControlNode _ball16Animation;
        public ControlNode _ball13Animation;
        public ControlNode _ball14Animation;
        public ControlNode _ball11Animation;
        public ControlNode _ball12Animation;
        public ControlNode _ballFinish;
        public ControlNode _ballIntroSound;
        public BitmapTextNode _txt_get_better;
        public ControlNode _bolls_txt;
        public ButtonNode _buyBtn;
        public ContainerNode _extraBenefitsBox;
        public ButtonNode _buyBtnSb;
        public BitmapTextNode _txt_multiplier;
        public ControlNode _status_boost;
        public BitmapTextNode _txt_btn_collect;
        public ContainerNode _textAnimation5;
        public ContainerNode _textAnimation2;
        public ContainerNode _textAnimation1;
        public ContainerNode _textAnimation3;
        public ContainerNode _textAnimation4;
        public ContainerNode _ballFinishTextAnimation5;
        public ContainerNode _ballFinishTextAnimation4;
        public ContainerNode _ballFinishTextAnimation3;
        public ContainerNode _ballFinishTextAnimation2;
        public ContainerNode _ballFinishTextAnimation1;
        public LinearLayoutGroupNode _bolls_txt_;
        public BitmapTextNode _buyTxt;
        public BitmapTextNode _buyTxtSb;
        public ControlNode _ball2AnimationTextAnimation;
        public ControlNode _ball1AnimationTextAnimation;
        public ControlNode _ball4AnimationTextAnimation;
        public ControlNode _ball3AnimationTextAnimation;
        public ControlNode _ball6AnimationTextAnimation;
        public ControlNode _ball5AnimationTextAnimation;
        public ControlNode _ball8AnimationTextAnimation;
        public ControlNode _ball7AnimationTextAnimation;
        public ControlNode _ball10AnimationTextAnimation;
        public ControlNode _ball9AnimationTextAnimation;
        public ControlNode _ball19AnimationTextAnimation;
        public ControlNode _ball20AnimationTextAnimation;
        public ControlNode _ball17AnimationTextAnimation;
        public ControlNode _ball18AnimationTextAnimation;
        public ControlNode _ball15AnimationTextAnimation;
        public ControlNode _ball16AnimationTextAnimation;
        public ControlNode _ball13AnimationTextAnimation;
        public ControlNode _ball14AnimationTextAnimation;
        public ControlNode _ball11AnimationTextAnimation;
        public ControlNode _ball12AnimationTextAnimation;
        public ContainerNode _buyBtntexts;
        public ContainerNode _buyBtnSbtexts;
        public BitmapTextNode _txt_balls_text;
        public BitmapTextNode _txt_balls;
        public BitmapTextNode _buyTxtShuffle;
        public BitmapTextNode _buyTxtPrice;
        public BitmapTextNode _buyTxtSbShuffle;
        public BitmapTextNode _buyTxtSbValue;

        /// <summary>
        /// These four read the text currently shown by hidden template nodes. The price and value
        /// texts serve as format strings with a {0} slot for the cost, and the shuffle texts
        /// replace the button label in PrepareShuffle.
        /// </summary>
        public string BuyTxtShuffleText =>
            TextHelpers.GetVisualText(_buyTxtShuffle);

        public string BuyTxtPriceText =>
            TextHelpers.GetVisualText(_buyTxtPrice);

        public string BuyTxtSbShuffleText =>
            TextHelpers.GetVisualText(_buyTxtSbShuffle);

        public string BuyTxtSbValueText =>
            TextHelpers.GetVisualText(_buyTxtSbValue);

        /// <summary>
        /// Builds the animator and fade node, but does not touch scene nodes or balls; those are
        /// set up later by Init or InitRestore.
        /// </summary>
        public LottoBonusPremiumScreen(
            ContainerNode rootSceneObject,
            INavigationStack navigationStack,
            UIFactory uiFactory,
            TouchHook.Factory touchHookFactory,
            IHierarchicContentManager contentManager,
            BalanceIndicationSettings balanceIndicationSettings,
            LottoBonusSettings lottoBonusSettings
        )
            : base(
                rootSceneObject,
                navigationStack,
                uiFactory,
                contentManager,
                touchHookFactory,
                lottoBonusSettings)
        {
            // Filled by Init only; InitRestore builds its own local list.
            _trsMultipliedBallModel = new List<LottoBonusBallModel>();
            // The screen is passed in for two parameters; FadeValue keeps the animator's dimming
            // in step with _fadeSceneObject.
            BalanceIndicationAnimator = new BalanceIndicationAnimator(balanceIndicationSettings,
                BalanceIndicationScreen.LottoBonus, this, this, true, FadeValue);
            
            // Starts empty; balls are added as GetLottoBall completes in Init or InitRestore.
            _balls = new List<LottoBonusBall>(20);
            _cancellationToken = new CancellationTokenSource();
            // Uses the game instance of the root scene object, so _sceneObject must already be set
            // by the base constructor.
            _fadeSceneObject = new FadeNode(_sceneObject.Game, FadeValue)
            {
                DrawOrder = FadeDrawOrder
            };
        }
        /// <summary>
        /// Switched between the 20-node list (InitOldAnimatingBalls) and the 11-node list
        /// (InitNewAnimatingBalls); every method that sends ShowEmpty or ShowStatic works on
        /// whichever list is current.
        /// </summary>
        public override List<ControlNode> AnimatingBalls { get; protected set; }

        public override ContainerNode CoinsAnimationContainerNode => _containerAnimation;
        public ContainerNode ExtraBenefitsContainer => _extraBenefitsBox;
        protected override AbstractNode SphereWidthSceneObject => _sphereWidth;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscriber does not
        /// throw.
        /// </summary>
        public event Action BuyButtonClicked = () => { };

        public event Action CloseButtonClicked = () => { };

        public event Action LottoBonusShown = () => { };

        /// <summary>
        /// Order matters here. _canBePurchaseWithSlotoBucks must be set before InitBuyCollectButton
        /// branches on it, and _lottoBonusInitData before CalculateFinalMultiplier reads it.
        /// Freemium balls go into the 20-node list by array index, so at most 20 freemium models
        /// fit. Later, the glow callback reaches _balls up to index 10, so enough freemium balls
        /// must exist by then.
        /// </summary>
        public async Task Init(
            LottoBonusInitData lottoBonusInitData,
            LottoBonusSettingsModel lottoBonusSettingsModel,
            LottoBonusBallModel[] freemiumBallModels,
            string cost,
            bool canBePurchaseWithSlotoBucks,
            CancellationToken token)
        {
            // Read by InitBuyCollectButton on the next lines, so this assignment has to come
            // first.
            _canBePurchaseWithSlotoBucks = canBePurchaseWithSlotoBucks;

            // Sets the ball count text, starts the intro animation and the looping background
            // sound.
            InitIntroScreen(lottoBonusSettingsModel.WinBallsCount);
            InitBuyCollectButton(cost);
            InitOldAnimatingBalls();
            // Must come before the loop below, because CalculateFinalMultiplier reads the Pras,
            // SlotoClub and Trs values from this object.
            _lottoBonusInitData = lottoBonusInitData;
            _lottoBonusBallModels = lottoBonusSettingsModel.BallModels;
            _isInnerCircleIndicationActive = lottoBonusInitData.IsInnerCircleIndicationActive;


            // Subscribed once per Init call; calling Init again would add a second handler.
            _closeBtn.Clicked += () => { CloseButtonClicked(); };
            // Example: a model with multiplier 2 and Pras 0.1, SlotoClub 0.2 and Trs 0.5 is stored
            // with 3.9, as traced in CalculateFinalMultiplier.
            foreach (var lottoBonusBallModel in _lottoBonusBallModels)
            {
                CreateLottoBonusBallModel(_trsMultipliedBallModel, lottoBonusBallModel,
                    CalculateFinalMultiplier(lottoBonusBallModel));
            }

            SubscribeOnEvents();

            // Balls are created one at a time; each await may resume after a cancellation, which
            // the check below handles.
            for (var i = 0; i < freemiumBallModels.Length; i++)
            {
                var ball = await GetLottoBall(token);
                // On cancellation Init returns before the glow callback is registered, so the
                // globe never switches to the 11-ball layout through that path.
                if (token.IsCancellationRequested)
                {
                    return;
                }

                // The color id is cast straight to the ball's color enum, so settings ids must
                // match that enum's values.
                ball.Init((LottoBonusBall.Colors) freemiumBallModels[i].ColorId, freemiumBallModels[i].Multiplier);
                // The ball is placed in the text-animation child of the i-th node of the 20-node
                // list.
                AddToAnimatingBall(AnimatingBalls[i], ball, BallTextAnimationKey);
                _balls.Add(ball);
            }


            // Runs when the first ball's glow state finishes its enter action. The body is
            // marshalled onto the game context and skipped if FinishAnimations already cancelled
            // the screen, since FinishAnimations does the same layout switch itself. When it runs,
            // it switches to 11 nodes, reinitializes _balls by rank with the raw (unmultiplied)
            // multipliers, and sets every ball static. The fx_ball callbacks later overwrite these
            // values with multiplied ones.
            _ball1Animation.StateMachine.FindStateById<AbstractState>(GlowKey).EnterAction.Done += () =>
                ContextMarshaller.MarshalAsync(_sceneObject.Game, () =>
                {
                    if (!_cancellationToken.IsCancellationRequested)
                    {
                        InitNewAnimatingBalls();
                        InitBallsByModels(lottoBonusSettingsModel.BallModels);
                        SetBallsToStaticState();
                    }
                });
        }

        /// <summary>
        /// Registers the name-based callbacks that drive the reveal. Each "animationDoneBallN"
        /// re-initializes specific ranks with final multipliers. Taken together, the indices 0;
        /// 10,9; 8,7; 6,5; 4,3; 2,1 cover every rank from 0 to 10 exactly once, so after the last
        /// event all 11 balls show multiplied values.
        /// </summary>
        private void SubscribeOnEvents()
        {
            // The fx_ball animation raises this after the ball reveal, which ends the intro flow.
            _fx_ball.EventFilters.Add(new EventFilterByEventName("showBuyBtnAnim", ShowBuyBtnAnim));
            // Entry point of the badge chain: Pras, then SlotoClub, then Trs, each shown only when
            // its multiplier is above zero.
            _lottobonus.EventFilters.Add(new EventFilterByEventName("badgesAnim", ShowPrasMultiplierBadge));

            // Rank 0 (highest multiplier) goes to _balls[10] through _positionToIdMap.
            _fx_ball.EventFilters.Add(new EventFilterByEventName("animationDoneBall0",
                () => MultiplyBallByMultiplier(_trsMultipliedBallModel, new[] {0})));

            // Ranks 10 and 9 go to _balls[5] and _balls[4].
            _fx_ball.EventFilters.Add(new EventFilterByEventName("animationDoneBall1",
                () => MultiplyBallByMultiplier(_trsMultipliedBallModel,
                    new[] {10, 9})));

            _fx_ball.EventFilters.Add(new EventFilterByEventName("animationDoneBall3",
                () => MultiplyBallByMultiplier(_trsMultipliedBallModel,
                    new[] {8, 7})));

            _fx_ball.EventFilters.Add(new EventFilterByEventName("animationDoneBall5",
                () => MultiplyBallByMultiplier(_trsMultipliedBallModel,
                    new[] {6, 5})));

            _fx_ball.EventFilters.Add(new EventFilterByEventName("animationDoneBall7",
                () => MultiplyBallByMultiplier(_trsMultipliedBallModel,
                    new[] {4, 3})));

            _fx_ball.EventFilters.Add(new EventFilterByEventName("animationDoneBall9",
                () => MultiplyBallByMultiplier(_trsMultipliedBallModel,
                    new[] {2, 1})));
            
        }

        /// <summary>
        /// Shows the button that matches the purchase mode, then raises LottoBonusShown; this is
        /// the only place that event is raised.
        /// </summary>
        private void ShowBuyBtnAnim()
        {
            if (_canBePurchaseWithSlotoBucks)
            {
                Buy_btn_anim_ShowSb();
            }
            else
            {
                Buy_btn_anim_Show();
            }
            
            LottoBonusShown();
        }

        /// <summary>
        /// Copies id and color from the source model and replaces only the multiplier, so the
        /// settings' models keep their original values.
        /// </summary>
        private static void CreateLottoBonusBallModel(ICollection<LottoBonusBallModel> lottoBonusBallModel,
            LottoBonusBallModel lottoBonusBall, double multiplier)
        {
            lottoBonusBallModel.Add(new LottoBonusBallModel
            {
                BallId = lottoBonusBall.BallId,
                ColorId = lottoBonusBall.ColorId,
                Multiplier = multiplier
            });
        }

        /// <summary>
        /// A single event instance is reused for every node; it goes to whichever list
        /// AnimatingBalls currently holds.
        /// </summary>
        private void SetBallsToStaticState()
        {
            var staticEvent = new ParamEvent<string>(ShowStaticKey);
            foreach (var animation in AnimatingBalls)
            {
                animation.StateMachine.SendEvent(staticEvent);
            }
        }

        /// <summary>
        /// First link of the badge chain. With a Pras multiplier above zero it shows that badge and
        /// waits for "animationPrasDone" before moving on; otherwise it goes straight to the
        /// SlotoClub step. Each call adds another filter to _badges.
        /// </summary>
        private void ShowPrasMultiplierBadge()
        {
            if (_lottoBonusInitData.PrasMultiplier > 0)
            {
                // Fractions become percentages before formatting; for example 0.25 becomes 25 and
                // then gets a "%" suffix.
                _txt_multiplier.TextRenderer.Text = (_lottoBonusInitData.PrasMultiplier * 100.0).ToCommaSeparatedString() + "%";
                // The filter is added before the badge event is posted, so the done event cannot
                // arrive before a listener exists.
                _badges.EventFilters.Add(new EventFilterByEventName("animationPrasDone", ShowClubMultiplierBadge));
                if (_isInnerCircleIndicationActive)
                {
                    Badges_ShowPras();
                }
                else
                {
                    Badges_VipBonus();
                }
            }
            else
            {
                // With no Pras bonus, the chain continues at once without waiting for a badge
                // animation.
                ShowClubMultiplierBadge();
            }
        }

        /// <summary>
        /// Second link: shows the SlotoClub badge and continues on "animationSlotoClubDone", or
        /// moves on at once when that multiplier is zero or below.
        /// </summary>
        private void ShowClubMultiplierBadge()
        {
            if (_lottoBonusInitData.SlotoClubMultiplier > 0)
            {
                _txt_multiplier.TextRenderer.Text = (_lottoBonusInitData.SlotoClubMultiplier * 100.0).ToCommaSeparatedString() + "%";
                _badges.EventFilters.Add(new EventFilterByEventName("animationSlotoClubDone", () =>
                {
                    ShowTrsMultiplierBadge();
                }));
                Badges_SlotoClub();
            }
            else
            {
                ShowTrsMultiplierBadge();
            }
        }

        /// <summary>
        /// Last link. With Trs above zero it shows the loyalty badge and starts fx_ball on
        /// "animationTRSDone". If only Pras or SlotoClub applied, fx_ball starts at once. With no
        /// multiplier at all it skips the ball reveal and shows the buy button directly; in that
        /// case the raw values from the glow callback already equal the final ones, and
        /// LottoBonusShown is not raised on this path.
        /// </summary>
        private async Task ShowTrsMultiplierBadge()
        {
            if (_lottoBonusInitData.TrsMultiplier > 0)
            {
                // The status-boost element is shown together with the Trs badge only when the init
                // data flags it.
                if (_lottoBonusInitData.IsStatusBoostActive)
                {
                    Status_boost_Show();
                }
                _txt_multiplier.TextRenderer.Text = (_lottoBonusInitData.TrsMultiplier * 100.0).ToCommaSeparatedString() + "%";
                _badges.EventFilters.Add(new EventFilterByEventName("animationTRSDone", Fx_ball_Anim));
                // The loyalty status's string form is posted as the event name, so every status
                // value must match a transition defined on the badges node.
                await _badges.PostStateMachineEventAsync(_lottoBonusInitData.UserLoyaltyStatus.ToString());
            }
            else if (_lottoBonusInitData.PrasMultiplier + _lottoBonusInitData.SlotoClubMultiplier > 0)
            {
                // The badges for the other multipliers have already been shown, so the reveal
                // starts without a Trs badge.
                Fx_ball_Anim();
            }
            else if (_canBePurchaseWithSlotoBucks)
            {
                // No multiplier applies, so the ball reveal is skipped.
                Buy_btn_anim_ShowSb();
            }
            else
            {
                Buy_btn_anim_Show();
            }
        }

        /// <summary>
        /// Rebuilds a screen that was already past the reveal. Old balls are emptied, the globe
        /// restarts into the shuffle animation, and 11 fresh balls are created and immediately
        /// given their final multipliers. No fx_ball callbacks are registered here. The button mode
        /// comes from _canBePurchaseWithSlotoBucks, which this method does not assign.
        /// </summary>
        public async Task InitRestore(LottoBonusSettingsModel lottoBonusSettingsModel,
            LottoBonusInitData lottoBonusInitData, CancellationToken token)
        {
            // Must be set before the CalculateFinalMultiplier calls below read the multipliers.
            _lottoBonusBallModels = lottoBonusSettingsModel.BallModels;
            _lottoBonusInitData = lottoBonusInitData;
            _isInnerCircleIndicationActive = lottoBonusInitData.IsInnerCircleIndicationActive;

            // Kept local, unlike the field used by Init, because all ranks are applied at once
            // further down.
            List<LottoBonusBallModel> finalMultipliedBallModel = new List<LottoBonusBallModel>();

            foreach (var lottoBonusBallModel in lottoBonusSettingsModel.BallModels)
            {
                CreateLottoBonusBallModel(finalMultipliedBallModel, lottoBonusBallModel, CalculateFinalMultiplier(lottoBonusBallModel));
            }

            // Also starts the looping background sound, as in Init.
            InitIntroScreen(lottoBonusSettingsModel.WinBallsCount);

            InitOldAnimatingBalls();

            // The 20-node list is current at this point, so all 20 old ball nodes get the empty
            // event.
            ShowEmptyOldBalls();

            // Restarts the globe animation before the shuffle animation is posted.
            Reset();

            Lottobonus_ShuffleAnimationLottoBonus();


            // From here on the 11-node layout is used; one ball is created for each of its nodes,
            // so _balls ends up with indices 0 to 10.
            InitNewAnimatingBalls();
            // This loop has no cancellation check; GetLottoBall receives the token, and its
            // behavior on cancellation decides what happens here.
            foreach (var animatingBall in AnimatingBalls)
            {
                var ball = await GetLottoBall(token);
                AddToAnimatingBall(animatingBall, ball, BallTextAnimationKey);
                _balls.Add(ball);
            }

            // Subscribed here because InitRestore is used instead of Init, which is the other
            // subscriber.
            _closeBtn.Clicked += () => { CloseButtonClicked(); };

            // Applies every rank directly, so the restored globe shows final values without the
            // step-by-step reveal. The list is re-sorted on every call; the order is the same each
            // time.
            for (var i = 0; i < lottoBonusSettingsModel.BallModels.Length; i++)
            {
                MultiplyBallByMultiplier(finalMultipliedBallModel.ToArray(), i);
            }

            SetBallsToStaticState();

            // Uses an empty cost, so the {0} slot in the price template is replaced with nothing;
            // PrepareShuffle then replaces the label anyway.
            InitBuyCollectButton("");
            // Switches the buy button into shuffle mode and hides the close button and extra
            // benefits box.
            PrepareShuffle();
            // Plays the restoring variant of the button animation instead of the normal show.
            if (_canBePurchaseWithSlotoBucks)
            {
                Buy_btn_anim_RestoringSb();
            }
            else
            {
                Buy_btn_anim_Restoring();
            }
        }

        /// <summary>
        /// Sorts by descending multiplier and places rank i into _balls[_positionToIdMap[i]]. The
        /// input can hold at most 11 models, and _balls must already contain every index the map
        /// reaches for those ranks. OrderByDescending is stable, so models with equal multipliers
        /// keep their input order.
        /// </summary>
        private void InitBallsByModels(IReadOnlyCollection<LottoBonusBallModel> balls)
        {
            // Example: multipliers [1, 5, 3] sort to [5, 3, 1]; 5 goes to _balls[10], 3 to
            // _balls[0], 1 to _balls[9].
            var ballModels = balls.OrderByDescending(x => x.Multiplier).ToList();

            for (var i = 0; i < balls.Count; i++)
            {
                var id = _positionToIdMap[i];
                _balls[id].Init((LottoBonusBall.Colors) ballModels[i].ColorId, ballModels[i].Multiplier);
            }
        }

        /// <summary>
        /// Re-initializes only the given ranks, sorting the whole collection each call so that an
        /// index is always a rank, not a position in the input. The multiplied models share one
        /// positive factor, so their ranking matches the raw ranking used by InitBallsByModels, and
        /// each ball keeps its slot with a larger value.
        /// </summary>
        private void MultiplyBallByMultiplier(
            IReadOnlyCollection<LottoBonusBallModel> lottoBonusBallModels,
            params int[] indices)
        {
            var ballModels = lottoBonusBallModels.OrderByDescending(x => x.Multiplier).ToList();
            foreach (var index in indices)
            {
                // An index outside 0–10, or a rank beyond the collection's count, fails here.
                var id = _positionToIdMap[index];
                _balls[id].Init((LottoBonusBall.Colors) ballModels[index].ColorId, ballModels[index].Multiplier);
            }
        }

        /// <summary>
        /// The caller cannot await this method. Winning balls are attached one after another to
        /// containers named BallTextAnimationKey plus a 1-based index, so the scene needs one
        /// container per winner.
        /// </summary>
        public async void InitFinishBalls(LottoBonusBallModel[] winBalls, CancellationToken token)
        {
            // Hands the finish node to the base class before the balls are attached.
            FinishBallAnim = _ballFinish;

            for (var i = 1; i <= winBalls.Length; i++)
            {
                var ballContainer = _ballFinish.FindById<ContainerNode>($"{BallTextAnimationKey}{i}");

                // When cancelled, InitFinishBall returns without adding a ball, but the loop still
                // goes on to the remaining winners.
                await InitFinishBall(winBalls[i - 1], ballContainer, token);
            }
        }


        /// <summary>
        /// Skips to the resting state. The token is cancelled first, so a later glow callback does
        /// nothing. The current ball list is emptied, then the 11-ball layout is made current and
        /// set static.
        /// </summary>
        public void FinishAnimations()
        {
            _cancellationToken.Cancel();
            // Empties whichever list is current: the 20 nodes if the glow callback has not run
            // yet, otherwise the 11.
            ShowEmptyOldBalls();
            InitNewAnimatingBalls();
            SetBallsToStaticState();
        }

        /// <summary>
        /// Arms shuffle mode: after this, BuyBtnOnClicked raises the shuffle request and the active
        /// button's label shows the shuffle text.
        /// </summary>
        public void PrepareShuffle()
        {
            _extraBenefitsBox.Hidden = true;
            _isShuffle = true;
            if (_canBePurchaseWithSlotoBucks)
            {
                _buyTxtSb.TextLineRenderer.Text = BuyTxtSbShuffleText;
            }
            else
            {
                _buyTxt.TextLineRenderer.Text = BuyTxtShuffleText;
            }

            _closeBtn.Hidden = true;
        }

        /// <summary>
        /// Disables only the button of the current purchase mode and plays its down-shuffle
        /// animation, then hides the intro info text.
        /// </summary>
        public void Shuffle()
        {
            if (_canBePurchaseWithSlotoBucks)
            {
                _buyBtnSb.Disabled = true;
                BuyBtnSb_DownShuffle();
            }
            else
            {
                _buyBtn.Disabled = true;
                BuyBtn_DownShuffle();
            }

            Intro_info_txt_Hide();
        }

        /// <summary>
        /// Wires the two win callbacks. When the finish node raises "FinishBallDone" plus the
        /// winner count, the summary is built. When ball_states then raises BallStatesDone, the
        /// count sound plays and the win text counts up to the bonus. Both filters are added on
        /// every call.
        /// </summary>
        public void AddEventFiltersToWinBalls(LottoBonusWinResultData winResultData,
            CancellationToken stopToken)
        {
            // Example: with 3 winning balls this listens for "FinishBallDone3"; a finish animation
            // raising a different count is ignored.
            var onFinishBallDone = new EventFilterByEventName(
                $"{FinishBallAnimDoneEventPattern}{winResultData.WinBalls.Length}",
                async () =>
                {
                    await OnFinishBallAnimDone(winResultData, stopToken);
                });
            // Runs after the summary balls have played, so the count-up starts only once
            // OnFinishBallAnimDone has filled the ball_states containers.
            var onStatesBallDone = new EventFilterByEventName(BallStatesAnimDoneEvent, async () =>
            {
                // First throws if sound_count has no SoundPlayerNode child.
                _sound_count.FindByType<SoundPlayerNode>().First().Player.Play();
                // The value is rounded down before the animation; for example 1234.9 counts up to
                // 1234. The count starts from the base value written in OnFinishBallAnimDone.
                await _txt_win.AnimateDigitValueAsync((long) Math.Floor(winResultData.MultipliedBonusValue),
                    FinalTextAnimationDuration);
            });

            // The finish and states callbacks live on different nodes, matching the nodes that
            // raise those events.
            _ballFinish.EventFilters.Add(onFinishBallDone);
            _ball_states.EventFilters.Add(onStatesBallDone);
        }

        /// <summary>
        /// Only hides the screen; it neither closes nor disposes it.
        /// </summary>
        public void Hide()
        {
            Visible = false;
        }

        /// <summary>
        /// Restarts the globe animation; InitRestore calls this before posting the shuffle
        /// animation.
        /// </summary>
        public void Reset()
        {
            GlobeMc_Restart();
        }

        /// <summary>
        /// The back button behaves like the close button and raises the same event.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseButtonClicked();
        }

        /// <summary>
        /// Disposes only what this class created when disposing managed resources, then always runs
        /// the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BalanceIndicationAnimator.Dispose();
                _fadeSceneObject.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the summary. The win text is first set to the base bonus, as the starting point
        /// for the later count-up. One ball per winner, with its final multiplier, goes into
        /// ball_states containers numbered from 1. Then the matching "ball_N" state, the summary
        /// animation and the emptied finish node follow.
        /// </summary>
        private async Task OnFinishBallAnimDone(LottoBonusWinResultData winResultData, CancellationToken stopToken)
        {
            _txt_win.TextRenderer.Text = _lottoBonusInitData.SpecialBonusBaseValue.ToCommaSeparatedString();

            for (var i = 0; i < winResultData.WinBalls.Length; i++)
            {
                var ballContainer = _ball_states.FindById<ContainerNode>($"{BallTextAnimationKey}{i + 1}");

                // Each ball is awaited in order, so the containers fill in winner order.
                var ball = await GetLottoBall(stopToken);
                ball.Init((LottoBonusBall.Colors) winResultData.WinBalls[i].ColorId,
                    CalculateFinalMultiplier(winResultData.WinBalls[i]));

                ballContainer.AddChild(ball);
            }

            // Example: 4 winners send "ball_4", the same event Ball_states_Ball4 posts; the scene
            // only defines the counts it has states for.
            _ball_states.StateMachine.SendEvent(BallIdPattern + winResultData.WinBalls.Length);
            // The close button is hidden right after, so the screen can only be left through
            // collect during the summary.
            Lottobonus_SummaryAnimationLottoBonus();
            _closeBtn.Visible = false;
            BallFinish_Empty();
        }

        /// <summary>
        /// All 20 globe nodes, used during the intro before the glow callback or FinishAnimations
        /// switches to the smaller list.
        /// </summary>
        private void InitOldAnimatingBalls()
        {
            AnimatingBalls = new List<ControlNode>
            {
                _ball1Animation, _ball2Animation, _ball3Animation, _ball4Animation, _ball5Animation, _ball6Animation,
                _ball7Animation, _ball8Animation, _ball9Animation, _ball10Animation, _ball11Animation, _ball12Animation,
                _ball13Animation, _ball14Animation, _ball15Animation, _ball16Animation, _ball17Animation,
                _ball18Animation, _ball19Animation, _ball20Animation
            };
        }

        /// <summary>
        /// Reuses one event instance for every node of the current list.
        /// </summary>
        private void ShowEmptyOldBalls()
        {
            var emptyEvent = new ParamEvent<string>(ShowEmptyKey);
            foreach (var animation in AnimatingBalls)
            {
                animation.StateMachine.SendEvent(emptyEvent);
            }
        }

        /// <summary>
        /// The first 11 nodes, matching the 11 entries of _positionToIdMap; nodes 12 to 20 are no
        /// longer touched through AnimatingBalls.
        /// </summary>
        private void InitNewAnimatingBalls()
        {
            AnimatingBalls = new List<ControlNode>
            {
                _ball1Animation, _ball2Animation, _ball3Animation, _ball4Animation, _ball5Animation, _ball6Animation,
                _ball7Animation, _ball8Animation, _ball9Animation, _ball10Animation, _ball11Animation
            };
        }

        /// <summary>
        /// Wires the button of the current purchase mode. Entering its "_down" or "_up" state posts
        /// the matching down or up event. The cost is formatted into the template read from the
        /// scene. The collect button handler is added once per call, whatever the mode.
        /// </summary>
        private void InitBuyCollectButton(string costWithSign = "")
        {
            if (_canBePurchaseWithSlotoBucks)
            {
                // Hooks state entry rather than clicks, so the press visuals follow the button's
                // own state machine.
                _buyBtnSb.StateMachine.FindStateById<AbstractState>("_down").Entered += BuyBtnSb_Down;
                _buyBtnSb.StateMachine.FindStateById<AbstractState>("_up").Entered += BuyBtnSb_Up;
                // The template text must hold a {0} slot; string.Format throws on a malformed
                // template.
                _buyTxtSb.TextLineRenderer.Text = string.Format(BuyTxtSbValueText, costWithSign);
                _buyBtnSb.Clicked += BuyBtnOnClicked;
            }
            else
            {
                _buyBtn.StateMachine.FindStateById<AbstractState>("_down").Entered += BuyBtn_Down;
                _buyBtn.StateMachine.FindStateById<AbstractState>("_up").Entered += BuyBtn_Up;
                _buyTxt.TextLineRenderer.Text = string.Format(BuyTxtPriceText, costWithSign);
                _buyBtn.Clicked += BuyBtnOnClicked;
            }
            // Passes the collect button to the base handler, which raises the win-result collect.
            _btn_collect.Clicked += () => RaiseWinResultViewCollectButtonClicked(_btn_collect);
        }

        /// <summary>
        /// In shuffle mode both buttons are disabled, not just the visible one, so a second click
        /// on either cannot raise another shuffle request.
        /// </summary>
        private void BuyBtnOnClicked()
        {
            if (_isShuffle)
            {
                _buyBtn.Disabled = true;
                _buyBtnSb.Disabled = true;
                RaiseShuffleButtonClicked();
            }
            else
            {
                BuyButtonClicked();
            }
        }

        /// <summary>
        /// Writes the win-ball count, starts the intro animation and loops the background sound.
        /// First throws if sound_bg has no SoundPlayerNode child.
        /// </summary>
        private void InitIntroScreen(int winBallsCount)
        {
            _txt_balls.TextRenderer.Text = winBallsCount.ToString();
            Lottobonus_IntroAnimatiomLottoBonus();
            _bgSound = _sound_bg.FindByType<SoundPlayerNode>().First();
            _bgSound.Player.Looping = true;
            _bgSound.Player.Play();
        }

        /// <summary>
        /// Returns without attaching a ball when the token was cancelled while the ball was being
        /// fetched.
        /// </summary>
        private async Task InitFinishBall(LottoBonusBallModel ballModel, ContainerNode container,
            CancellationToken token)
        {
            var ball = await GetLottoBall(token);
            if (token.IsCancellationRequested)
            {
                return;
            }

            ball.Init((LottoBonusBall.Colors) ballModel.ColorId, CalculateFinalMultiplier(ballModel));
            container.AddChild(ball);
        }

        /// <summary>
        /// final = m·(1 + Pras + SlotoClub)·(1 + Trs); the Pras and SlotoClub bonuses add together,
        /// and Trs compounds on that sum. Example: m = 2, Pras = 0.1, SlotoClub = 0.2, Trs = 0.5
        /// gives res = 2 + 0.2 + 0.4 = 2.6, then 2.6 + 1.3 = 3.9. With all three at zero the result
        /// is m.
        /// </summary>
        private double CalculateFinalMultiplier(LottoBonusBallModel ballModel)
        {
            var res = ballModel.Multiplier +
                      ballModel.Multiplier * _lottoBonusInitData.PrasMultiplier +
                      ballModel.Multiplier * _lottoBonusInitData.SlotoClubMultiplier;
            return res + res * _lottoBonusInitData.TrsMultiplier;
        }

        /// <summary>
        /// These thin wrappers let callers, such as the balance indication animator, trigger screen
        /// animations and sounds without touching the nodes.
        /// </summary>
        public void FadeOutAction()
        {
            Lottobonus_LottoBonusFadeOut();
        }

        public void MoneyAnim()
        {
            ShowMoneyAnim();
        }

        public void PlayCoinsSound()
        {
            Sound_money_On();
        }

        /// <summary>
        /// Has no body; buttons are disabled instead by Shuffle and BuyBtnOnClicked.
        /// </summary>
        public void DisableButtons()
        {
        }

        /// <summary>
        /// Closes the screen without a result value.
        /// </summary>
        public void CloseWithResult()
        {
            DoClose(Unit.Nothing);
        }

        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration() =>
            GetBalanceIndicationConfigurationBase();


        /// <summary>
        /// Each method from here on posts one named event to one node's state machine; the string
        /// has to match a transition defined in the scene.
        /// </summary>
        public void Lottobonus_IntroAnimatiomLottoBonus()
        {
            _lottobonus.PostStateMachineEvent("IntroAnimatiomLottoBonus");
        }

        public void Lottobonus_SummaryAnimationLottoBonus()
        {
            _lottobonus.PostStateMachineEvent("SummaryAnimationLottoBonus");
        }


        public void Lottobonus_ShuffleAnimationLottoBonus()
        {
            _lottobonus.PostStateMachineEvent("ShuffleAnimationLottoBonus");
        }

        public void Lottobonus_LottoBonusFadeOut()
        {
            _lottobonus.PostStateMachineEvent("LottoBonusFadeOut");
        }

        /// <summary>
        /// "restart" is the event Reset posts to play the globe animation again.
        /// </summary>
        public void GlobeMc_Default()
        {
            _globeMc.PostStateMachineEvent("default");
        }

        public void GlobeMc_Anim()
        {
            _globeMc.PostStateMachineEvent("Anim");
        }

        public void GlobeMc_Restart()
        {
            _globeMc.PostStateMachineEvent("restart");
        }

        /// <summary>
        /// Each globe ball node gets the same five events; GlowKey, ShowStaticKey and ShowEmptyKey
        /// are the same strings the list-wide helpers send.
        /// </summary>
        public void Ball2Animation_Default()
        {
            _ball2Animation.PostStateMachineEvent("default");
        }

        public void Ball2Animation_Glow()
        {
            _ball2Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball2Animation_ShowStatic()
        {
            _ball2Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball2Animation_ShowStart()
        {
            _ball2Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball2Animation_ShowEmpty()
        {
            _ball2Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball1Animation_Default()
        {
            _ball1Animation.PostStateMachineEvent("default");
        }

        public void Ball1Animation_Glow()
        {
            _ball1Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball1Animation_ShowStatic()
        {
            _ball1Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball1Animation_ShowStart()
        {
            _ball1Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball1Animation_ShowEmpty()
        {
            _ball1Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball4Animation_Default()
        {
            _ball4Animation.PostStateMachineEvent("default");
        }

        public void Ball4Animation_Glow()
        {
            _ball4Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball4Animation_ShowStatic()
        {
            _ball4Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball4Animation_ShowStart()
        {
            _ball4Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball4Animation_ShowEmpty()
        {
            _ball4Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball3Animation_Default()
        {
            _ball3Animation.PostStateMachineEvent("default");
        }

        public void Ball3Animation_Glow()
        {
            _ball3Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball3Animation_ShowStatic()
        {
            _ball3Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball3Animation_ShowStart()
        {
            _ball3Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball3Animation_ShowEmpty()
        {
            _ball3Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball6Animation_Default()
        {
            _ball6Animation.PostStateMachineEvent("default");
        }

        public void Ball6Animation_Glow()
        {
            _ball6Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball6Animation_ShowStatic()
        {
            _ball6Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball6Animation_ShowStart()
        {
            _ball6Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball6Animation_ShowEmpty()
        {
            _ball6Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball5Animation_Default()
        {
            _ball5Animation.PostStateMachineEvent("default");
        }

        public void Ball5Animation_Glow()
        {
            _ball5Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball5Animation_ShowStatic()
        {
            _ball5Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball5Animation_ShowStart()
        {
            _ball5Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball5Animation_ShowEmpty()
        {
            _ball5Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball8Animation_Default()
        {
            _ball8Animation.PostStateMachineEvent("default");
        }

        public void Ball8Animation_Glow()
        {
            _ball8Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball8Animation_ShowStatic()
        {
            _ball8Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball8Animation_ShowStart()
        {
            _ball8Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball8Animation_ShowEmpty()
        {
            _ball8Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball7Animation_Default()
        {
            _ball7Animation.PostStateMachineEvent("default");
        }

        public void Ball7Animation_Glow()
        {
            _ball7Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball7Animation_ShowStatic()
        {
            _ball7Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball7Animation_ShowStart()
        {
            _ball7Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball7Animation_ShowEmpty()
        {
            _ball7Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball10Animation_Default()
        {
            _ball10Animation.PostStateMachineEvent("default");
        }

        public void Ball10Animation_Glow()
        {
            _ball10Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball10Animation_ShowStatic()
        {
            _ball10Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball10Animation_ShowStart()
        {
            _ball10Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball10Animation_ShowEmpty()
        {
            _ball10Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball9Animation_Default()
        {
            _ball9Animation.PostStateMachineEvent("default");
        }

        public void Ball9Animation_Glow()
        {
            _ball9Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball9Animation_ShowStatic()
        {
            _ball9Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball9Animation_ShowStart()
        {
            _ball9Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball9Animation_ShowEmpty()
        {
            _ball9Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball19Animation_Default()
        {
            _ball19Animation.PostStateMachineEvent("default");
        }

        public void Ball19Animation_Glow()
        {
            _ball19Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball19Animation_ShowStatic()
        {
            _ball19Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball19Animation_ShowStart()
        {
            _ball19Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball19Animation_ShowEmpty()
        {
            _ball19Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball20Animation_Default()
        {
            _ball20Animation.PostStateMachineEvent("default");
        }

        public void Ball20Animation_Glow()
        {
            _ball20Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball20Animation_ShowStatic()
        {
            _ball20Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball20Animation_ShowStart()
        {
            _ball20Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball20Animation_ShowEmpty()
        {
            _ball20Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball17Animation_Default()
        {
            _ball17Animation.PostStateMachineEvent("default");
        }

        public void Ball17Animation_Glow()
        {
            _ball17Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball17Animation_ShowStatic()
        {
            _ball17Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball17Animation_ShowStart()
        {
            _ball17Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball17Animation_ShowEmpty()
        {
            _ball17Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball18Animation_Default()
        {
            _ball18Animation.PostStateMachineEvent("default");
        }

        public void Ball18Animation_Glow()
        {
            _ball18Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball18Animation_ShowStatic()
        {
            _ball18Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball18Animation_ShowStart()
        {
            _ball18Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball18Animation_ShowEmpty()
        {
            _ball18Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball15Animation_Default()
        {
            _ball15Animation.PostStateMachineEvent("default");
        }

        public void Ball15Animation_Glow()
        {
            _ball15Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball15Animation_ShowStatic()
        {
            _ball15Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball15Animation_ShowStart()
        {
            _ball15Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball15Animation_ShowEmpty()
        {
            _ball15Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball16Animation_Default()
        {
            _ball16Animation.PostStateMachineEvent("default");
        }

        public void Ball16Animation_Glow()
        {
            _ball16Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball16Animation_ShowStatic()
        {
            _ball16Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball16Animation_ShowStart()
        {
            _ball16Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball16Animation_ShowEmpty()
        {
            _ball16Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball13Animation_Default()
        {
            _ball13Animation.PostStateMachineEvent("default");
        }

        public void Ball13Animation_Glow()
        {
            _ball13Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball13Animation_ShowStatic()
        {
            _ball13Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball13Animation_ShowStart()
        {
            _ball13Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball13Animation_ShowEmpty()
        {
            _ball13Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball14Animation_Default()
        {
            _ball14Animation.PostStateMachineEvent("default");
        }

        public void Ball14Animation_Glow()
        {
            _ball14Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball14Animation_ShowStatic()
        {
            _ball14Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball14Animation_ShowStart()
        {
            _ball14Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball14Animation_ShowEmpty()
        {
            _ball14Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball11Animation_Default()
        {
            _ball11Animation.PostStateMachineEvent("default");
        }

        public void Ball11Animation_Glow()
        {
            _ball11Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball11Animation_ShowStatic()
        {
            _ball11Animation.PostStateMachineEvent(ShowStaticKey);
        }

        /// <summary>
        /// Ball11Animation is the only ball node given an "init" event here.
        /// </summary>
        public void Ball11Animation_Init()
        {
            _ball11Animation.PostStateMachineEvent("init");
        }

        public void Ball11Animation_ShowStart()
        {
            _ball11Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball11Animation_ShowEmpty()
        {
            _ball11Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        public void Ball12Animation_Default()
        {
            _ball12Animation.PostStateMachineEvent("default");
        }

        public void Ball12Animation_Glow()
        {
            _ball12Animation.PostStateMachineEvent(GlowKey);
        }

        public void Ball12Animation_ShowStatic()
        {
            _ball12Animation.PostStateMachineEvent(ShowStaticKey);
        }

        public void Ball12Animation_ShowStart()
        {
            _ball12Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball12Animation_ShowEmpty()
        {
            _ball12Animation.PostStateMachineEvent(ShowEmptyKey);
        }

        /// <summary>
        /// OnFinishBallAnimDone posts this once the summary has started.
        /// </summary>
        public void BallFinish_Empty()
        {
            _ballFinish.PostStateMachineEvent("empty");
        }

        public void BallFinish_ShowWin()
        {
            _ballFinish.PostStateMachineEvent("ShowWin");
        }

        public void BallIntroSound_ShowDefault()
        {
            _ballIntroSound.PostStateMachineEvent("ShowDefault");
        }

        public void BallIntroSound_PlaySound()
        {
            _ballIntroSound.PostStateMachineEvent("PlaySound");
        }

        public void Intro_info_txt_Default()
        {
            _intro_info_txt.PostStateMachineEvent("default");
        }

        public void Intro_info_txt_Hide()
        {
            _intro_info_txt.PostStateMachineEvent("hide");
        }

        /// <summary>
        /// ShowBuyBtnAnim and ShowTrsMultiplierBadge use show and showSb; InitRestore uses the
        /// restoring pair.
        /// </summary>
        public void Buy_btn_anim_Default()
        {
            _buy_btn_anim.PostStateMachineEvent("default");
        }

        public void Buy_btn_anim_Show()
        {
            _buy_btn_anim.PostStateMachineEvent("show");
        }

        public void Buy_btn_anim_Restoring()
        {
            _buy_btn_anim.PostStateMachineEvent("restoring");
        }

        public void Buy_btn_anim_ShowSb()
        {
            _buy_btn_anim.PostStateMachineEvent("showSb");
        }
        
        public void Buy_btn_anim_RestoringSb()
        {
            _buy_btn_anim.PostStateMachineEvent("restoringSb");
        }

        /// <summary>
        /// InitBuyCollectButton calls the up and down methods when the button's own states are
        /// entered.
        /// </summary>
        public void BuyBtn_Up()
        {
            _buyBtn.PostStateMachineEvent("up");
        }

        public void BuyBtn_Default()
        {
            _buyBtn.PostStateMachineEvent("default");
        }

        public void BuyBtn_Down()
        {
            _buyBtn.PostStateMachineEvent("down");
        }

        public void BuyBtn_ShowShuffle()
        {
            _buyBtn.PostStateMachineEvent("showShuffle");
        }

        /// <summary>
        /// Shuffle plays this on the regular button; the Sb variant below is used in SlotoBucks
        /// mode.
        /// </summary>
        public void BuyBtn_DownShuffle()
        {
            _buyBtn.PostStateMachineEvent("downShuffle");
        }

        public void BuyBtnSb_Up()
        {
            _buyBtnSb.PostStateMachineEvent("up");
        }

        public void BuyBtnSb_Default()
        {
            _buyBtnSb.PostStateMachineEvent("default");
        }

        public void BuyBtnSb_Down()
        {
            _buyBtnSb.PostStateMachineEvent("down");
        }

        public void BuyBtnSb_ShowShuffle()
        {
            _buyBtnSb.PostStateMachineEvent("showShuffle");
        }

        public void BuyBtnSb_DownShuffle()
        {
            _buyBtnSb.PostStateMachineEvent("downShuffle");
        }

        public void Fx_ball_Default()
        {
            _fx_ball.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Starts the ball reveal whose per-step events were registered in SubscribeOnEvents.
        /// </summary>
        public void Fx_ball_Anim()
        {
            _fx_ball.PostStateMachineEvent("anim");
        }

        public void Badges_Default()
        {
            _badges.PostStateMachineEvent("default");
        }

        /// <summary>
        /// ShowPrasMultiplierBadge picks this or VipBonus depending on the inner-circle flag.
        /// </summary>
        public void Badges_ShowPras()
        {
            _badges.PostStateMachineEvent("ShowPras");
        }

        public void Badges_SlotoClub()
        {
            _badges.PostStateMachineEvent("SlotoClub");
        }

        /// <summary>
        /// ShowTrsMultiplierBadge does not call these status methods; it posts
        /// UserLoyaltyStatus.ToString() directly.
        /// </summary>
        public void Badges_Bronze()
        {
            _badges.PostStateMachineEvent("Bronze");
        }

        public void Badges_BlackDiamond()
        {
            _badges.PostStateMachineEvent("BlackDiamond");
        }

        public void Badges_Diamond()
        {
            _badges.PostStateMachineEvent("Diamond");
        }

        public void Badges_RoyalDiamond()
        {
            _badges.PostStateMachineEvent("RoyalDiamond");
        }

        public void Badges_Gold()
        {
            _badges.PostStateMachineEvent("Gold");
        }

        public void Badges_Platinum()
        {
            _badges.PostStateMachineEvent("Platinum");
        }

        public void Badges_Silver()
        {
            _badges.PostStateMachineEvent("Silver");
        }

        public void Badges_VipBonus()
        {
            _badges.PostStateMachineEvent("VipBonus");
        }

        public void Status_boost_Default()
        {
            _status_boost.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Shown by ShowTrsMultiplierBadge only when the status boost is active.
        /// </summary>
        public void Status_boost_Show()
        {
            _status_boost.PostStateMachineEvent("show");
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        public void CloseBtn_Hide()
        {
            _closeBtn.PostStateMachineEvent("hide");
        }

        public void Btn_collect_Up()
        {
            _btn_collect.PostStateMachineEvent("up");
        }

        /// <summary>
        /// OnFinishBallAnimDone builds the same "ball_N" event from the winner count instead of
        /// calling these methods.
        /// </summary>
        public void Ball_states_Default()
        {
            _ball_states.PostStateMachineEvent("default");
        }

        public void Ball_states_Ball2()
        {
            _ball_states.PostStateMachineEvent("ball_2");
        }

        public void Ball_states_Ball3()
        {
            _ball_states.PostStateMachineEvent("ball_3");
        }

        public void Ball_states_Ball4()
        {
            _ball_states.PostStateMachineEvent("ball_4");
        }

        public void Ball_states_Ball5()
        {
            _ball_states.PostStateMachineEvent("ball_5");
        }


        /// <summary>
        /// PlayCoinsSound posts "on"; nothing in this class posts "off" except this method.
        /// </summary>
        public void Sound_money_Off()
        {
            _sound_money.PostStateMachineEvent("off");
        }

        public void Sound_money_On()
        {
            _sound_money.PostStateMachineEvent("on");
        }

        /// <summary>
        /// Each lookup searches under a node found earlier, so the order matters: lottobonus before
        /// globeMc, globeMc before the ball nodes, each button before its texts container, and the
        /// containers before their text nodes.
        /// </summary>
        protected override void InitializeComponents()
        {
            _lottobonus = _sceneObject.FindById<ControlNode>("lottobonus");
            _sound_money = _sceneObject.FindById<ControlNode>("sound_money");
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _sound_count = _sceneObject.FindById<ControlNode>("sound_count");
            _sound_bg = _sceneObject.FindById<ControlNode>("sound_bg");
            _globeMc = _lottobonus.FindById<ControlNode>("globeMc");
            _intro_info_txt = _lottobonus.FindById<ControlNode>("intro_info_txt");
            _buy_btn_anim = _lottobonus.FindById<ControlNode>("buy_btn_anim");
            _fx_ball = _lottobonus.FindById<ControlNode>("fx_ball");
            _badges = _lottobonus.FindById<ControlNode>("badges");
            _closeBtn = _lottobonus.FindById<ButtonNode>("CloseBtn");
            _txt_you_total_prize = _lottobonus.FindById<BitmapTextNode>("txt_you_total_prize");
            _your_special_bonus = _lottobonus.FindById<BitmapTextNode>("your_special_bonus");
            _btn_collect = _lottobonus.FindById<ButtonNode>("btn_collect");
            _txt_win = _lottobonus.FindById<BitmapTextNode>("txt_win");
            _ball_states = _lottobonus.FindById<ControlNode>("ball_states");
            // Exposed to the base class through SphereWidthSceneObject.
            _sphereWidth = _globeMc.FindById<ContainerNode>("SphereWidth");
            _ball2Animation = _globeMc.FindById<ControlNode>("Ball2Animation");
            _ball1Animation = _globeMc.FindById<ControlNode>("Ball1Animation");
            _ball4Animation = _globeMc.FindById<ControlNode>("Ball4Animation");
            _ball3Animation = _globeMc.FindById<ControlNode>("Ball3Animation");
            _ball6Animation = _globeMc.FindById<ControlNode>("Ball6Animation");
            _ball5Animation = _globeMc.FindById<ControlNode>("Ball5Animation");
            _ball8Animation = _globeMc.FindById<ControlNode>("Ball8Animation");
            _ball7Animation = _globeMc.FindById<ControlNode>("Ball7Animation");
            _ball10Animation = _globeMc.FindById<ControlNode>("Ball10Animation");
            _ball9Animation = _globeMc.FindById<ControlNode>("Ball9Animation");
            _ball19Animation = _globeMc.FindById<ControlNode>("Ball19Animation");
            _ball20Animation = _globeMc.FindById<ControlNode>("Ball20Animation");
            _ball17Animation = _globeMc.FindById<ControlNode>("Ball17Animation");
            _ball18Animation = _globeMc.FindById<ControlNode>("Ball18Animation");
            _ball15Animation = _globeMc.FindById<ControlNode>("Ball15Animation");
            _ball16Animation = _globeMc.FindById<ControlNode>("Ball16Animation");
            _ball13Animation = _globeMc.FindById<ControlNode>("Ball13Animation");
            _ball14Animation = _globeMc.FindById<ControlNode>("Ball14Animation");
            _ball11Animation = _globeMc.FindById<ControlNode>("Ball11Animation");
            _ball12Animation = _globeMc.FindById<ControlNode>("Ball12Animation");
            _ballFinish = _globeMc.FindById<ControlNode>("BallFinish");
            _ballIntroSound = _globeMc.FindById<ControlNode>("BallIntroSound");
            _txt_get_better = _intro_info_txt.FindById<BitmapTextNode>("txt_get_better");
            _bolls_txt = _intro_info_txt.FindById<ControlNode>("bolls_txt");
            _buyBtn = _buy_btn_anim.FindById<ButtonNode>("BuyBtn");
            _extraBenefitsBox = _buy_btn_anim.FindById<ContainerNode>("ExtraBenefitsBox");
            _buyBtnSb = _buy_btn_anim.FindById<ButtonNode>("BuyBtnSb");
            _txt_multiplier = _badges.FindById<BitmapTextNode>("txt_multiplier");
            _status_boost = _badges.FindById<ControlNode>("status_boost");
            _txt_btn_collect = _btn_collect.FindById<BitmapTextNode>("txt_btn_collect");
            _textAnimation5 = _ball_states.FindById<ContainerNode>("TextAnimation5");
            _textAnimation2 = _ball_states.FindById<ContainerNode>("TextAnimation2");
            _textAnimation1 = _ball_states.FindById<ContainerNode>("TextAnimation1");
            _textAnimation3 = _ball_states.FindById<ContainerNode>("TextAnimation3");
            _textAnimation4 = _ball_states.FindById<ContainerNode>("TextAnimation4");
            _ballFinishTextAnimation5 = _ballFinish.FindById<ContainerNode>("TextAnimation5");
            _ballFinishTextAnimation4 = _ballFinish.FindById<ContainerNode>("TextAnimation4");
            _ballFinishTextAnimation3 = _ballFinish.FindById<ContainerNode>("TextAnimation3");
            _ballFinishTextAnimation2 = _ballFinish.FindById<ContainerNode>("TextAnimation2");
            _ballFinishTextAnimation1 = _ballFinish.FindById<ContainerNode>("TextAnimation1");
            // The ball-count text nodes sit under this layout group, which in turn sits under
            // bolls_txt.
            _bolls_txt_ = _bolls_txt.FindById<LinearLayoutGroupNode>("bolls_txt_");
            _buyTxt = _buyBtn.FindById<BitmapTextNode>("buyTxt");
            _buyTxtSb = _buyBtnSb.FindById<BitmapTextNode>("buyTxtSb");
            // Each ball node's child named BallTextAnimationKey is where AddToAnimatingBall places
            // a ball widget.
            _ball2AnimationTextAnimation = _ball2Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball1AnimationTextAnimation = _ball1Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball4AnimationTextAnimation = _ball4Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball3AnimationTextAnimation = _ball3Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball6AnimationTextAnimation = _ball6Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball5AnimationTextAnimation = _ball5Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball8AnimationTextAnimation = _ball8Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball7AnimationTextAnimation = _ball7Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball10AnimationTextAnimation = _ball10Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball9AnimationTextAnimation = _ball9Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball19AnimationTextAnimation = _ball19Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball20AnimationTextAnimation = _ball20Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball17AnimationTextAnimation = _ball17Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball18AnimationTextAnimation = _ball18Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball15AnimationTextAnimation = _ball15Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball16AnimationTextAnimation = _ball16Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball13AnimationTextAnimation = _ball13Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball14AnimationTextAnimation = _ball14Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball11AnimationTextAnimation = _ball11Animation.FindById<ControlNode>(BallTextAnimationKey);
            _ball12AnimationTextAnimation = _ball12Animation.FindById<ControlNode>(BallTextAnimationKey);
            // Both buttons use a child named "texts", so each lookup is scoped to its own button.
            _buyBtntexts = _buyBtn.FindById<ContainerNode>("texts");
            _buyBtnSbtexts = _buyBtnSb.FindById<ContainerNode>("texts");
            _txt_balls_text = _bolls_txt_.FindById<BitmapTextNode>("txt_balls_text");
            _txt_balls = _bolls_txt_.FindById<BitmapTextNode>("txt_balls");
            _buyTxtShuffle = _buyBtntexts.FindById<BitmapTextNode>("buyTxtShuffle");
            _buyTxtPrice = _buyBtntexts.FindById<BitmapTextNode>("buyTxtPrice");
            _buyTxtSbShuffle = _buyBtnSbtexts.FindById<BitmapTextNode>("buyTxtSbShuffle");
            _buyTxtSbValue = _buyBtnSbtexts.FindById<BitmapTextNode>("buyTxtSbValue");

            // Runs after all lookups, so any base code reached through the overridden node
            // properties sees assigned nodes.
            base.InitializeComponents();
        }
    }
}
