/*
 * Runs the free lotto-bonus screen: it fills twenty globe slots with balls, attaches the winning
 * ball, then plays a summary in which the win figure counts up and bonus badges appear one after
 * another. The constructor wires the shuffle button and builds a BalanceIndicationAnimator, and
 * InitializeComponents fills the public node fields by scene id. The usual call order is
 * SetInitialValues, then SetSelectedValues, then ShowSummaryAnimations or
 * ShowSummaryAnimationsWithRestoring, because the index lookup needs AnimatingBalls and the
 * collect button is only hooked once the winning ball is set. Most other public methods post one
 * fixed event name to one node's state machine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.AudioPlayers;
using Monosyne.Content;
using Monosyne.Events.Filters;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.LottoBonus.View.Item;
using BRITEVEX.TimeBonuses.API.Model.LottoBonus.Settings;

namespace BRITEVEX.LottoBonus.View
{
    [SceneResource("LottoBonus/FreeBonusScreen/scene@.object", ScreenConstructor.ViaConstructorActivator, SceneVersion.NotSpecified)]
    public class LottoBonusFreeScreen : LottoBonusScreenBase, IBalanceIndication
    {
        /// <summary>
        /// Pause awaited through GameTimer.Wait with FramePulse after the summary event is posted
        /// and before the first count starts.
        /// </summary>
        private const int SummaryAnimationDelay = 2600;
        /// <summary>
        /// Duration passed to AnimateDigitValueAsync on every count, so each badge step takes the
        /// same time whatever the amount.
        /// </summary>
        private const int TextCountingAnimationDuration = 1500;
        /// <summary>
        /// Event name watched on _lottobonus; when the scene raises it, the background stream
        /// starts looping.
        /// </summary>
        private const string IntroAnimFinishedEventId = "introAnimFinished";

        /// <summary>
        /// Set only by DisableFadeOut and never cleared in this class; while true, FadeOutAction
        /// posts nothing.
        /// </summary>
        private bool _fadeOutDisabled;
        /// <summary>
        /// Starts with an empty handler, so OnBackButton can invoke it without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action CloseButtonClicked = () => { };
        /// <summary>
        /// These public node fields stay null until InitializeComponents assigns them from scene
        /// ids.
        /// </summary>
        public ControlNode _lottobonus;
        public ControlNode _containerAnimation;
        public ControlNode _sound_money;
        public SoundNode _sound_count;
        public StreamingNode _sound_bg;
        public ContainerNode _globeMc;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btnShuffle;
        public BitmapTextNode _text_1;
        public ContainerNode _ballAnim;
        public BitmapTextNode _txt_special_bonus;
        public BitmapTextNode _text3;
        public ControlNode _multiply;
        public BitmapTextNode _txt_btn_collect;
        public ControlNode _win_number;
        public ControlNode _btn_collect_show;
        public ControlNode _badges;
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
        /// <summary>
        /// The ball fields are declared out of numeric order; InitBalls puts them in the order 1 to
        /// 20, so that a slot's list index is its number minus one.
        /// </summary>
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
        public BitmapTextNode _txt_max_ball_multiplier;
        public BitmapTextNode _txt_your_bonus_up;
        public BitmapTextNode _text9;
        public BitmapTextNode _txt_win;
        public BitmapTextNode _your_special_bonus;
        public BitmapTextNode _txt_you_total_prize;
        public Monosyne.Scene.V3.Widgets.ButtonNode _btn_collect;
        public BitmapTextNode _txt_multiplier;
        public ControlNode _status_boost;
        public BitmapTextNode _btn_collecttxt_btn_collect;
        /// <summary>
        /// Each of these is the child of the matching ball node found with BallTextAnimationKey,
        /// the same key passed to AddToAnimatingBall.
        /// </summary>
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
        /// <summary>
        /// Typed as ContainerNode because the summary methods read its Children and detach the
        /// first one.
        /// </summary>
        public ContainerNode _ballFinishTextAnimation;

        /// <summary>
        /// All arguments go to the base constructor except balanceIndicationSettings, which only
        /// the animator receives. The body dereferences _btnShuffle, so the node fields must
        /// already be filled when it runs.
        /// </summary>
        public LottoBonusFreeScreen(ContainerNode rootSceneObject, INavigationStack navigationStack, UIFactory uiFactory, IHierarchicContentManager contentManager, BalanceIndicationSettings balanceIndicationSettings, TouchHook.Factory touchHookFactory, LottoBonusSettings lottoBonusSettings)
            : base(rootSceneObject, navigationStack, uiFactory, contentManager, touchHookFactory, lottoBonusSettings)
        {
            // The button is disabled before the event is raised, so repeated taps cannot raise the
            // shuffle event twice. Nothing in this class turns it back on.
            _btnShuffle.Clicked += () =>
            {
                _btnShuffle.Disabled = true;
                RaiseShuffleButtonClicked();
            };

            // This screen is passed as two of the arguments. The animator is disposed in
            // Dispose(bool), and DisableFadeOut changes its Configuration.
            BalanceIndicationAnimator = new BalanceIndicationAnimator(
                balanceIndicationSettings,
                BalanceIndicationScreen.WinResult,
                this,
                this,
                true,
                0.8f);
        }

        /// <summary>
        /// SetSelectedValues attaches the winning ball to this node.
        /// </summary>
        public ControlNode FinishBall
        {
            get { return _ballFinish; }
        }

        /// <summary>
        /// InitBalls assigns it, so it is null until SetInitialValues has run.
        /// </summary>
        public override List<ControlNode> AnimatingBalls { get; protected set; }

        public override ContainerNode CoinsAnimationContainerNode
        {
            get { return _containerAnimation; }
        }

        protected override AbstractNode SphereWidthSceneObject
        {
            get { return _sphereWidth; }
        }

        /// <summary>
        /// For each model it awaits a ball, stops if cancelled, initializes the ball with its
        /// colour and multiplier, and attaches it to slot BallId - 1. BallId counts from one:
        /// BallId 1 goes to _ball1Animation at index 0 and BallId 20 to index 19. A BallId of 0 or
        /// above 20 throws ArgumentOutOfRangeException. An empty array leaves every slot without a
        /// ball. A filter is added on every call.
        /// </summary>
        public async Task SetInitialValues(double bonusValue, LottoBonusBallModel[] ballModels, CancellationToken token)
        {
            _lottobonus.EventFilters.Add(new EventFilterByEventName(IntroAnimFinishedEventId, () =>
            {
                // Play is called before Looping is set. Both run inside the filter callback, not
                // during this method.
                _sound_bg.StreamingPlayer.Play();
                _sound_bg.StreamingPlayer.Looping = true;
            }));

            // This must come before the loop, because the slot lookup indexes AnimatingBalls.
            InitBalls();
            foreach (var currentBallModel in ballModels)
            {
                var ball = await GetLottoBall(token);
                // Checked after each await, so a cancellation during GetLottoBall drops the ball
                // just fetched and skips the remaining models. Balls attached earlier stay in
                // place.
                if (token.IsCancellationRequested)
                    return;

                // ColorId is cast straight to the Colors enum with no range check.
                ball.Init((LottoBonusBall.Colors)currentBallModel.ColorId, currentBallModel.Multiplier);
                AddToAnimatingBall(AnimatingBalls[currentBallModel.BallId - 1], ball, BallTextAnimationKey);
            }
        }

        /// <summary>
        /// The multiplier is written with an X prefix, so 5 becomes "X5". string.Format uses the
        /// current culture for the double, so 2.5 may appear as "X2.5" or "X2,5".
        /// </summary>
        public void SetIntroText(double specialBonus, double multiplier)
        {
            _txt_max_ball_multiplier.TextRenderer.Text = string.Format("X{0}", multiplier);
            _txt_special_bonus.TextRenderer.Text = specialBonus.ToShortenedString(8, "#,0");
        }

        /// <summary>
        /// It fetches the winning ball, initializes it and attaches it to FinishBall, records
        /// _ballFinish as FinishBallAnim, and only then subscribes the collect handler. Before this
        /// call, collect raises nothing from this class. A cancelled fetch returns before any of
        /// these steps, so collect stays unhooked. Each completed call adds one more handler.
        /// </summary>
        public async Task SetSelectedValues(LottoBonusBallModel winBallModel, CancellationToken token)
        {
            var finishBall = await GetLottoBall(token);
            if (token.IsCancellationRequested)
                return;

            finishBall.Init((LottoBonusBall.Colors)winBallModel.ColorId, winBallModel.Multiplier);
            AddToAnimatingBall(FinishBall, finishBall, BallTextAnimationKey);
            FinishBallAnim = _ballFinish;
            _btn_collect.Clicked += () => RaiseWinResultViewCollectButtonClicked(_btn_collect);
        }

        /// <summary>
        /// Detaches the first child of the finish ball's text container and re-parents it under
        /// _ballAnim; First() throws InvalidOperationException if that container is empty. It shows
        /// the base value, resets the finish ball, posts the summary event and waits. It then
        /// counts to the multiplied value and adds each bonus in turn, counting again for each
        /// badge shown. Example with Multiplied 1000.7, Pras 200, SlotoClub 50, Trs 30 and every
        /// multiplier above zero: the counts reach 1000, then 1200, 1250 and 1280.
        /// </summary>
        public async Task ShowSummaryAnimations(LottoBonusWinResultData winResultData)
        {
            var textToMove = _ballFinishTextAnimation.Children.First();
            _ballFinishTextAnimation.RemoveChild(textToMove);
            _ballAnim.AddChild(textToMove);
            _txt_win.TextRenderer.Text = winResultData.SpecialBonusBaseValue.ToCommaSeparatedString();
            // Called after the text has been moved, so the reset works on a finish ball that no
            // longer holds that child.
            BallFinish_Default();
            Lottobonus_SummaryAnimationLottoBonus();
            await GameTimer.Wait(SummaryAnimationDelay, FramePulse);
            // Math.Floor before the cast drops the fraction, so 1000.7 counts to 1000 and -0.5
            // becomes -1.
            await PlayCountingAnimation((long)Math.Floor(winResultData.MultipliedBonusValue));
            var totalWinValue = winResultData.MultipliedBonusValue;
            // PrasWinValue is added only when PrasMultiplier is positive. The SlotoClub and Trs
            // values below are added even when their badge is skipped.
            if (winResultData.PrasMultiplier > 0)
            {
                totalWinValue =  winResultData.MultipliedBonusValue + winResultData.PrasWinValue; 
                await ShowPrasMultiplierBadge(winResultData, totalWinValue);
            }

            // With SlotoClubMultiplier at 0 but SlotoClubWinValue at 50, no SlotoClub count runs,
            // yet the later Trs count includes the 50.
            totalWinValue += winResultData.SlotoClubWinValue;
            if (winResultData.SlotoClubMultiplier > 0)
            {
                await ShowSlotoClubMultiplierBadge(winResultData, totalWinValue);
            }

            // Status boost is shown between the SlotoClub and Trs steps. It neither counts nor
            // waits.
            if (winResultData.IsStatusBoostActive)
            {
                Status_boost_Show();
            }

            totalWinValue += winResultData.TrsBonusValue;
            if (winResultData.TrsMultiplier > 0)
            {
                await ShowTrsMultiplierBadge(winResultData, totalWinValue);
            }

            // Posted after the last count, whichever badges ran.
            Win_number_End();
        }

        /// <summary>
        /// Same opening sequence as ShowSummaryAnimations: the text is moved, the base value set,
        /// the summary event posted and the delay awaited. It counts only to the floored multiplied
        /// value and shows no badges and no status boost.
        /// </summary>
        public async Task ShowSummaryAnimationsWithRestoring(LottoBonusWinResultData winResultData)
        {
            var textToMove = _ballFinishTextAnimation.Children.First();
            _ballFinishTextAnimation.RemoveChild(textToMove);
            _ballAnim.AddChild(textToMove);
            _txt_win.TextRenderer.Text = winResultData.SpecialBonusBaseValue.ToCommaSeparatedString();
            BallFinish_Default();
            Lottobonus_SummaryAnimationLottoBonus();
            await GameTimer.Wait(SummaryAnimationDelay, FramePulse);
            await PlayCountingAnimation((long)Math.Floor(winResultData.MultipliedBonusValue));
            Win_number_End();
        }

        /// <summary>
        /// It puts win_number into its "anim" state, loops the count sound while _txt_win animates
        /// up to coinsAmount over TextCountingAnimationDuration, then stops the sound and posts
        /// "static". If the digit animation throws, Stop and Win_number_Static are never reached.
        /// </summary>
        private async Task PlayCountingAnimation(long coinsAmount)
        {
            Win_number_Anim();
            _sound_count.SoundPlayer.Looping = true;
            _sound_count.SoundPlayer.Play();
            await _txt_win.AnimateDigitValueAsync(coinsAmount, TextCountingAnimationDuration);
            _sound_count.SoundPlayer.Stop();
            Win_number_Static();
        }

        /// <summary>
        /// TrsMultiplier is a fraction scaled by 100, so 0.25 gives 25 before formatting, with a
        /// "%" suffix. The badge event is the loyalty status's ToString() name, which has to match
        /// a state in the badges machine, such as the names used by the Badges_* methods. The post
        /// is awaited before counting, and the badges are reset to "default" afterwards.
        /// </summary>
        private async Task ShowTrsMultiplierBadge(LottoBonusWinResultData winResultData, double totalWinValue)
        {
            _txt_multiplier.TextRenderer.Text = (winResultData.TrsMultiplier*100).ToCommaSeparatedString() + "%";
            await _badges.PostStateMachineEventAsync(winResultData.UserLoyaltyStatus.ToString());
            await PlayCountingAnimation((long) Math.Floor(totalWinValue));
            Badges_Default();
        }

        /// <summary>
        /// Same pattern as the Trs badge, but with SlotoClubMultiplier and the fixed "SlotoClub"
        /// event.
        /// </summary>
        private async Task ShowSlotoClubMultiplierBadge(LottoBonusWinResultData winResultData, double totalWinValue)
        {
            _txt_multiplier.TextRenderer.Text = (winResultData.SlotoClubMultiplier * 100).ToCommaSeparatedString() + "%";
            await _badges.PostStateMachineEventAsync("SlotoClub");
            await PlayCountingAnimation((long)Math.Floor(totalWinValue));
            Badges_Default();
        }

        /// <summary>
        /// IsInnerCircleIndicationActive picks the badge state: "ShowPras" when true, "VipBonus"
        /// otherwise. Percentage, count and reset work as in the other badge methods.
        /// </summary>
        private async Task ShowPrasMultiplierBadge(LottoBonusWinResultData winResultData, double totalWinValue)
        {
            _txt_multiplier.TextRenderer.Text = (winResultData.PrasMultiplier * 100).ToCommaSeparatedString() + "%";
            var badgeName = winResultData.IsInnerCircleIndicationActive ? "ShowPras" : "VipBonus";
            await _badges.PostStateMachineEventAsync(badgeName);
            await PlayCountingAnimation((long)Math.Floor(totalWinValue));
            Badges_Default();
        }

        /// <summary>
        /// Sets the flag read by FadeOutAction and also zeroes the animator's FadeOutDuration. This
        /// class offers no way to undo either change.
        /// </summary>
        public void DisableFadeOut()
        {
            _fadeOutDisabled = true;
            BalanceIndicationAnimator.Configuration.FadeOutDuration = 0;
        }

        /// <summary>
        /// The animator is disposed only on the managed path (disposing true), before base cleanup
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BalanceIndicationAnimator.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The back button only raises CloseButtonClicked; no base behaviour runs here.
        /// </summary>
        protected override void OnBackButton()
        {
            CloseButtonClicked();
        }

        /// <summary>
        /// Builds a new list on every call, replacing the previous one, in numeric order 1 to 20.
        /// </summary>
        private void InitBalls()
        {
            AnimatingBalls = new List<ControlNode>()
            {
                _ball1Animation,
                _ball2Animation,
                _ball3Animation,
                _ball4Animation,
                _ball5Animation,
                _ball6Animation,
                _ball7Animation,
                _ball8Animation,
                _ball9Animation,
                _ball10Animation,
                _ball11Animation,
                _ball12Animation,
                _ball13Animation,
                _ball14Animation,
                _ball15Animation,
                _ball16Animation,
                _ball17Animation,
                _ball18Animation,
                _ball19Animation,
                _ball20Animation
            };
        }

        /// <summary>
        /// Posts the fade-out appearance event unless DisableFadeOut has been called.
        /// </summary>
        public void FadeOutAction()
        {
            if (!_fadeOutDisabled)
            {
                Lottobonus_ShowLottoBonusAppearanceFadeOut();
            }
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
        /// Only the collect button is disabled here. The shuffle button disables itself in its
        /// click handler.
        /// </summary>
        public void DisableButtons()
        {
            _btn_collect.Disabled = true;
        }

        public void CloseWithResult()
        {
        }

        /// <summary>
        /// Returns the base class configuration unchanged.
        /// </summary>
        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration()
        {
            return GetBalanceIndicationConfigurationBase();
        }

        /// <summary>
        /// Each method from here on posts one fixed event name to one node's state machine without
        /// waiting for it. The names must match the states defined in the scene.
        /// </summary>
        public void Lottobonus_ShowLottoBonusAppearance()
        {
            _lottobonus.PostStateMachineEvent("ShowLottoBonusAppearance");
        }

        /// <summary>
        /// Posted by both summary methods before their delay.
        /// </summary>
        public void Lottobonus_SummaryAnimationLottoBonus()
        {
            _lottobonus.PostStateMachineEvent("SummaryAnimationLottoBonus");
        }

        public void Lottobonus_ShowLottoBonusAppearanceFadeOut()
        {
            _lottobonus.PostStateMachineEvent("ShowLottoBonusAppearance_fadeOut");
        }

        /// <summary>
        /// The ball methods below follow the same pattern for each of the twenty slots, using the
        /// states ShowStatic, ShowStart and ShowEmpty.
        /// </summary>
        public void Ball2Animation_ShowStatic()
        {
            _ball2Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball2Animation_ShowStart()
        {
            _ball2Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball2Animation_ShowEmpty()
        {
            _ball2Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball1Animation_ShowStatic()
        {
            _ball1Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball1Animation_ShowStart()
        {
            _ball1Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball1Animation_ShowEmpty()
        {
            _ball1Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball4Animation_ShowStatic()
        {
            _ball4Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball4Animation_ShowStart()
        {
            _ball4Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball4Animation_ShowEmpty()
        {
            _ball4Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball3Animation_ShowStatic()
        {
            _ball3Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball3Animation_ShowStart()
        {
            _ball3Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball3Animation_ShowEmpty()
        {
            _ball3Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball6Animation_ShowStatic()
        {
            _ball6Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball6Animation_ShowStart()
        {
            _ball6Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball6Animation_ShowEmpty()
        {
            _ball6Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball5Animation_ShowStatic()
        {
            _ball5Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball5Animation_ShowStart()
        {
            _ball5Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball5Animation_ShowEmpty()
        {
            _ball5Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball8Animation_ShowStatic()
        {
            _ball8Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball8Animation_ShowStart()
        {
            _ball8Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball8Animation_ShowEmpty()
        {
            _ball8Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball7Animation_ShowStatic()
        {
            _ball7Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball7Animation_ShowStart()
        {
            _ball7Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball7Animation_ShowEmpty()
        {
            _ball7Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball10Animation_ShowStatic()
        {
            _ball10Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball10Animation_ShowStart()
        {
            _ball10Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball10Animation_ShowEmpty()
        {
            _ball10Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball9Animation_ShowStatic()
        {
            _ball9Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball9Animation_ShowStart()
        {
            _ball9Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball9Animation_ShowEmpty()
        {
            _ball9Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball19Animation_ShowStatic()
        {
            _ball19Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball19Animation_ShowStart()
        {
            _ball19Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball19Animation_ShowEmpty()
        {
            _ball19Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball20Animation_ShowStatic()
        {
            _ball20Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball20Animation_ShowStart()
        {
            _ball20Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball20Animation_ShowEmpty()
        {
            _ball20Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball17Animation_ShowStatic()
        {
            _ball17Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball17Animation_ShowStart()
        {
            _ball17Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball17Animation_ShowEmpty()
        {
            _ball17Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball18Animation_ShowStatic()
        {
            _ball18Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball18Animation_ShowStart()
        {
            _ball18Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball18Animation_ShowEmpty()
        {
            _ball18Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball15Animation_ShowStatic()
        {
            _ball15Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball15Animation_ShowStart()
        {
            _ball15Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball15Animation_ShowEmpty()
        {
            _ball15Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball16Animation_ShowStatic()
        {
            _ball16Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball16Animation_ShowStart()
        {
            _ball16Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball16Animation_ShowEmpty()
        {
            _ball16Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball13Animation_ShowStatic()
        {
            _ball13Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball13Animation_ShowStart()
        {
            _ball13Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball13Animation_ShowEmpty()
        {
            _ball13Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball14Animation_ShowStatic()
        {
            _ball14Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball14Animation_ShowStart()
        {
            _ball14Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball14Animation_ShowEmpty()
        {
            _ball14Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball11Animation_ShowStatic()
        {
            _ball11Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball11Animation_ShowStart()
        {
            _ball11Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball11Animation_ShowEmpty()
        {
            _ball11Animation.PostStateMachineEvent("ShowEmpty");
        }

        public void Ball12Animation_ShowStatic()
        {
            _ball12Animation.PostStateMachineEvent("ShowStatic");
        }

        public void Ball12Animation_ShowStart()
        {
            _ball12Animation.PostStateMachineEvent("ShowStart");
        }

        public void Ball12Animation_ShowEmpty()
        {
            _ball12Animation.PostStateMachineEvent("ShowEmpty");
        }

        /// <summary>
        /// Called by both summary methods after the text has been moved off the finish ball.
        /// </summary>
        public void BallFinish_Default()
        {
            _ballFinish.PostStateMachineEvent("default");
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

        public void BtnShuffle_NoSoundHover()
        {
            _btnShuffle.PostStateMachineEvent("noSoundHover");
        }

        public void BtnShuffle_YesSoundHover()
        {
            _btnShuffle.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnShuffle_Up()
        {
            _btnShuffle.PostStateMachineEvent("up");
        }

        public void BtnShuffle_Hide()
        {
            _btnShuffle.PostStateMachineEvent("hide");
        }

        public void Multiply_Default()
        {
            _multiply.PostStateMachineEvent("default");
        }

        public void Multiply_Hide()
        {
            _multiply.PostStateMachineEvent("hide");
        }

        public void Win_number_Default()
        {
            _win_number.PostStateMachineEvent("default");
        }

        /// <summary>
        /// PlayCountingAnimation posts "anim" before counting and "static" afterwards. Both summary
        /// methods finish by posting "end".
        /// </summary>
        public void Win_number_Anim()
        {
            _win_number.PostStateMachineEvent("anim");
        }

        public void Win_number_End()
        {
            _win_number.PostStateMachineEvent("end");
        }

        public void Win_number_Static()
        {
            _win_number.PostStateMachineEvent("static");
        }

        public void Btn_collect_show_Default()
        {
            _btn_collect_show.PostStateMachineEvent("default");
        }

        public void Btn_collect_show_Show()
        {
            _btn_collect_show.PostStateMachineEvent("show");
        }

        public void Btn_collect_Up()
        {
            _btn_collect.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Called after every badge count, so the next badge starts from the default state.
        /// </summary>
        public void Badges_Default()
        {
            _badges.PostStateMachineEvent("default");
        }

        /// <summary>
        /// The event names posted by these Badges_* methods are the same strings the Show*Badge
        /// methods send through PostStateMachineEventAsync.
        /// </summary>
        public void Badges_ShowPras()
        {
            _badges.PostStateMachineEvent("ShowPras");
        }

        public void Badges_SlotoClub()
        {
            _badges.PostStateMachineEvent("SlotoClub");
        }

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
        /// ShowSummaryAnimations posts this only when IsStatusBoostActive is true.
        /// </summary>
        public void Status_boost_Show()
        {
            _status_boost.PostStateMachineEvent("show");
        }

        public void Sound_money_Off()
        {
            _sound_money.PostStateMachineEvent("off");
        }

        /// <summary>
        /// PlayCoinsSound triggers the money sound through this method.
        /// </summary>
        public void Sound_money_On()
        {
            _sound_money.PostStateMachineEvent("on");
        }

        /// <summary>
        /// Lookups are nested: top-level nodes come from _sceneObject, and the others come from
        /// their parent fields (_lottobonus, _globeMc, _multiply, _win_number, _btn_collect_show,
        /// _badges, _btn_collect and each ball). Every parent must be assigned before its children
        /// are searched, so reordering these lines can leave a parent null.
        /// </summary>
        protected override void InitializeComponents()
        {
            _lottobonus = _sceneObject.FindById<ControlNode>("lottobonus");
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _sound_money = _sceneObject.FindById<ControlNode>("sound_money");
            _sound_count = _sceneObject.FindById<SoundNode>("sound_count");
            _sound_bg = _sceneObject.FindById<StreamingNode>("sound_bg");
            // Searched inside _lottobonus, which must already be assigned on the line above.
            _globeMc = _lottobonus.FindById<ContainerNode>("globeMc");
            _btnShuffle = _lottobonus.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnShuffle");
            _text_1 = _lottobonus.FindById<BitmapTextNode>("text_1");
            _ballAnim = _lottobonus.FindById<ContainerNode>("BallAnim");
            _txt_special_bonus = _lottobonus.FindById<BitmapTextNode>("txt_special_bonus");
            _text3 = _lottobonus.FindById<BitmapTextNode>("text3");
            _multiply = _lottobonus.FindById<ControlNode>("multiply");
            _txt_btn_collect = _lottobonus.FindById<BitmapTextNode>("txt_btn_collect");
            _win_number = _lottobonus.FindById<ControlNode>("win_number");
            _btn_collect_show = _lottobonus.FindById<ControlNode>("btn_collect_show");
            _badges = _lottobonus.FindById<ControlNode>("badges");
            // All twenty ball slots, the finish ball and the intro sound node are searched under
            // _globeMc.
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
            _txt_max_ball_multiplier = _multiply.FindById<BitmapTextNode>("txt_max_ball_multiplier");
            _txt_your_bonus_up = _multiply.FindById<BitmapTextNode>("txt_your_bonus_up");
            _text9 = _multiply.FindById<BitmapTextNode>("text9");
            _txt_win = _win_number.FindById<BitmapTextNode>("txt_win");
            _your_special_bonus = _win_number.FindById<BitmapTextNode>("your_special_bonus");
            _txt_you_total_prize = _win_number.FindById<BitmapTextNode>("txt_you_total_prize");
            // The collect button lives inside btn_collect_show, so _btn_collect_show must be found
            // first.
            _btn_collect = _btn_collect_show.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btn_collect");
            _txt_multiplier = _badges.FindById<BitmapTextNode>("txt_multiplier");
            _status_boost = _badges.FindById<ControlNode>("status_boost");
            // Uses the same id as _txt_btn_collect but searches under _btn_collect instead of
            // _lottobonus.
            _btn_collecttxt_btn_collect = _btn_collect.FindById<BitmapTextNode>("txt_btn_collect");
            // The ball text nodes use the base class's BallTextAnimationKey, the same key used
            // when balls are attached.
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
            // The finish ball's text container is the node whose first child the summary methods
            // move.
            _ballFinishTextAnimation = _ballFinish.FindById<ContainerNode>(BallTextAnimationKey);
            // The base is called only after every field here is assigned.
            base.InitializeComponents();
        }
    }
}
