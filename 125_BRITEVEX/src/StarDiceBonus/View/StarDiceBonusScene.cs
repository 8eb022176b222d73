/*
 * Drives the dice bonus popup: it finds named nodes in the loaded scene, fills in the bonus
 * amounts, plays the dice win states and reports a Collect press together with the share checkbox
 * value. Callers set it up with WithShareValueHolder and Init, then call RollDice. When the dice
 * intro state's enter action finishes, the stored win index picks which of six win states to post.
 * Most public methods just post a named event to one node's state machine. It owns a balance
 * indication animator and a checkbox decorator, and Dispose releases both.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CoinsFlyAnimation.Api;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common.Settings;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;
using System;
using SF.Common;
using EventBus;

namespace BRITEVEX.StarDiceBonus.View
{
    [SceneResource(SceneName, ScreenConstructor.WideScreen),]
    public class StarDiceBonusScene : PopupV3<Monosyne.Unit>, IBalanceIndication
    {
        /// <summary>
        /// Posting actions for win faces 1 to 6 in that order, indexed by the win index minus one.
        /// </summary>
        readonly Action[] _diceStates;
        readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Win face number, expected in 1..6; Init sets it and it is read when the dice intro
        /// finishes.
        /// </summary>
        int _winIndex;
        /// <summary>
        /// Set by Init; when true, RollDice switches the instructions and the result border to
        /// their star and gold states.
        /// </summary>
        bool _isJoker;
        double _jokerMultiplier;

        public readonly BalanceIndicationAnimator BalanceIndicationAnimator;
        /// <summary>
        /// Null until WithShareValueHolder is called, so every use goes through a null check.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;

        public StarDiceBonusScene
        (
            ContainerNode rootSceneObject,
            IHierarchicContentManager contentManager,
            BalanceIndicationSettings balanceIndicationSettings,
            IEventBusPublisher eventBusPublisher
        )
            : base(rootSceneObject, contentManager)
        {
            _eventBusPublisher = eventBusPublisher;
            _diceStates = new Action[]
            {
                Dice_DiceWin1,
                Dice_DiceWin2,
                Dice_DiceWin3,
                Dice_DiceWin4,
                Dice_DiceWin5,
                Dice_DiceWin6
            };

            // The handler reads the checkbox at click time, so subscribers get its state when
            // Collect is pressed, not its state at construction.
            _collectBtn.Clicked += () => CollectClicked?.Invoke(_shareChbx.Checked);

            // Created once per scene and disposed together with it in Dispose.
            BalanceIndicationAnimator = new BalanceIndicationAnimator
                (
                    balanceIndicationSettings,
                    BalanceIndicationScreen.Bonuses,
                    this,
                    this,
                    false,
                    0.8f
                );
        }

        /// <summary>
        /// Binds the share checkbox to a persisted boolean setting and returns the scene for
        /// chaining; call it before Init so that Init can sync the checkbox to the stored value.
        /// </summary>
        public StarDiceBonusScene WithShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, _shareChbx);
            return this;
        }

        /// <summary>
        /// Stores the roll outcome for RollDice and writes the amounts as text. winIndex must be 1
        /// to 6 because it later indexes the six-entry win table. jokerMultiplier is only displayed
        /// once RollDice runs.
        /// </summary>
        public void Init(int winIndex, double winMultiplier, double jokerMultiplier, double baseAmount, double totalAmount, bool isJoker, bool isShareEnabled)
        {
            _winIndex = winIndex;
            _isJoker = isJoker;
            _jokerMultiplier = jokerMultiplier;

            _specialBonusTxt.TextLineRenderer.Text = baseAmount.ToCommaSeparatedStringWithFractional();
            _diceResultTxt.TextLineRenderer.Text = winMultiplier.ToCommaSeparatedStringWithFractional();
            _winTxt.TextLineRenderer.Text = totalAmount.ToCommaSeparatedStringWithFractional();

            // With sharing disabled the checkbox is hidden, but its checked value is still passed
            // on Collect.
            _shareChbx.Hidden = !isShareEnabled;

            _backgroundTouchObject.AcceptAllTouchEvent();

            // Syncs the checkbox from the bound setting, if one was set.
            _checkBoxStateDecorator?.UpdateCheckBoxState();
        }

        /// <summary>
        /// Resyncs the checkbox each time the popup is shown, so a setting changed since Init is
        /// picked up.
        /// </summary>
        public override void OnShow()
        {
            _checkBoxStateDecorator?.UpdateCheckBoxState();
        }

        /// <summary>
        /// Shows the promotion block and picks its text by the size of the multiplier. Below 2 it
        /// shows the extra percent: 1.5 gives 1.5 * 100 - 100 = 50 in the "more" template. At 2 or
        /// above it shows the multiplier itself: 3 goes into the "today" template. Both templates
        /// are read from the scene's own text nodes, so their placeholders live in the scene
        /// content.
        /// </summary>
        public void EnablePromotion(double multiplier)
        {
            Promotion_Show();
            if (multiplier < 2)
            {
                _promotionMultiplierTxt.TextLineRenderer.Text = String.Format(PromotionMultiplierTxtMoreText, multiplier * 100 - 100);
                return;
            }
            _promotionMultiplierTxt.TextLineRenderer.Text = String.Format(PromotionMultiplierTxtTodayText, multiplier.ToCommaSeparatedStringWithFractional());
        }

        public void RollDice()
        {
            // Subscribes to the end of the diceIntro state's enter action; the win face is posted
            // only after that action reports Done.
            var intro = _dice.StateMachine.FindStateById("diceIntro");
            intro.EnterAction.Done += EnterActionDiceIntroOnDone;

            // Joker rolls switch the instructions to winStar and the result border to gold; other
            // rolls leave both as they are.
            if (_isJoker)
            {
                Instructions_WinStar();
                DiceResultBorder_ShowGold();
            }
            // The joker multiplier text is set on every roll, joker or not.
            _multiplierTxt.TextLineRenderer.Text = _jokerMultiplier.ToCommaSeparatedStringWithFractional();
        }
        private void EnterActionDiceIntroOnDone()
        {
            // winIndex 1 posts diceWin_1 and 6 posts diceWin_6; a value outside 1..6 throws
            // IndexOutOfRangeException here.
            _diceStates[_winIndex - 1]();
        }

        public void ShowSlotoClubIndication()
        {
            SpecialBonusIndicationContainer_BoostedSpecialBonus();
        }

        protected override void Dispose(bool disposing)
        {
            // Owned parts are released only on an explicit dispose. The decorator is null if
            // WithShareValueHolder was never called, so it is disposed only if set.
            if (disposing)
            {
                BalanceIndicationAnimator.Dispose();
                _checkBoxStateDecorator.DisposeIfNotNull();
            }
            base.Dispose(disposing);
        }

        public void FadeOutAction()
        {
            DiceAnimationContainer_Fadeout();
        }

        public void MoneyAnim()
        {
            // The coin fly settings are built inside the deferred callback, so they reflect the
            // coin icon node as it stands on the next frame. The request goes out on the event bus
            // rather than as a direct call.
            Game.ExecuteOnNextFrame(() =>
            {
                _eventBusPublisher.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation", CoinsFlyAnimationSettingsFactory.DefaultFromNode(_coinIcon));
            });
        }

        public void PlayCoinsSound()
        {

        }

        public void DisableButtons()
        {
            // Both inputs are disabled together, so the share choice can't be toggled while
            // Collect is off.
            _collectBtn.Disabled = true;
            _shareChbx.Disabled = true;
        }

        public void CloseWithResult()
        {

        }

        /// <summary>
        /// Returns a fresh default configuration on each call.
        /// </summary>
        public BalanceIndicationConfiguration GetBalanceIndicationConfiguration()
        {
            return new BalanceIndicationConfiguration();
        }

        /// <summary>
        /// Starts with an empty handler, so the event always has at least one subscriber even
        /// before any code subscribes.
        /// </summary>
        public event Action<bool> CollectClicked = a =>
        {

        };

        /// <summary>
        /// Each method from here posts one named event to a node's state machine. The names must
        /// match the state ids in the scene content exactly, including case, as with
        /// BoostedSpecialBonus.
        /// </summary>
        public void DiceAnimationContainer_Default()
        {
            _diceAnimationContainer.PostStateMachineEvent("default");
        }
        public void DiceAnimationContainer_Fadeout()
        {
            _diceAnimationContainer.PostStateMachineEvent("fadeout");
        }
        public void Dice_DiceIntro()
        {
            _dice.PostStateMachineEvent("diceIntro");
        }
        /// <summary>
        /// The six diceWin methods fill _diceStates; the Static variants post the same face numbers
        /// with a _static suffix.
        /// </summary>
        public void Dice_DiceWin1()
        {
            _dice.PostStateMachineEvent("diceWin_1");
        }
        public void Dice_DiceWin2()
        {
            _dice.PostStateMachineEvent("diceWin_2");
        }
        public void Dice_DiceWin3()
        {
            _dice.PostStateMachineEvent("diceWin_3");
        }
        public void Dice_DiceWin4()
        {
            _dice.PostStateMachineEvent("diceWin_4");
        }
        public void Dice_DiceWin5()
        {
            _dice.PostStateMachineEvent("diceWin_5");
        }
        public void Dice_DiceWin6()
        {
            _dice.PostStateMachineEvent("diceWin_6");
        }
        public void Dice_DiceWin1Static()
        {
            _dice.PostStateMachineEvent("diceWin_1_static");
        }
        public void Dice_DiceWin2Static()
        {
            _dice.PostStateMachineEvent("diceWin_2_static");
        }
        public void Dice_DiceWin3Static()
        {
            _dice.PostStateMachineEvent("diceWin_3_static");
        }
        public void Dice_DiceWin4Static()
        {
            _dice.PostStateMachineEvent("diceWin_4_static");
        }
        public void Dice_DiceWin5Static()
        {
            _dice.PostStateMachineEvent("diceWin_5_static");
        }
        public void Dice_DiceWin6Static()
        {
            _dice.PostStateMachineEvent("diceWin_6_static");
        }
        public void Instructions_Default()
        {
            _instructions.PostStateMachineEvent("default");
        }
        public void Instructions_WinStar()
        {
            _instructions.PostStateMachineEvent("winStar");
        }
        public void Instructions_WinStarStatic()
        {
            _instructions.PostStateMachineEvent("winStarStatic");
        }
        public void ShareChbx_NoSoundHover()
        {
            _shareChbx.PostStateMachineEvent("noSoundHover");
        }
        public void ShareChbx_YesSoundHover()
        {
            _shareChbx.PostStateMachineEvent("yesSoundHover");
        }
        public void ShareChbx_Up()
        {
            _shareChbx.PostStateMachineEvent("up");
        }
        public void DiceResultBorder_ShowGray()
        {
            _diceResultBorder.PostStateMachineEvent("showGray");
        }
        public void DiceResultBorder_ShowGold()
        {
            _diceResultBorder.PostStateMachineEvent("showGold");
        }
        public void SpecialBonusIndicationContainer_Default()
        {
            _specialBonusIndicationContainer.PostStateMachineEvent("default");
        }
        public void SpecialBonusIndicationContainer_BoostedSpecialBonus()
        {
            _specialBonusIndicationContainer.PostStateMachineEvent("BoostedSpecialBonus");
        }
        public void Promotion_Hide()
        {
            _promotion.PostStateMachineEvent("hide");
        }
        public void Promotion_Show()
        {
            _promotion.PostStateMachineEvent("show");
        }
        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Resource path that the SceneResource attribute uses to load this popup's scene.
        /// </summary>
        private const string SceneName = "DiceBonus/scene@.object";

        /// <summary>
        /// Each public node reference is assigned in InitializeComponents from the scene id of the
        /// same name.
        /// </summary>
        public ControlNode _diceAnimationContainer;
        public WidgetNode _backgroundTouchObject;
        public ControlNode _dice;
        public ContainerNode _coinIcon;
        public ControlNode _instructions;
        public ContainerNode _page;
        public ButtonNode _collectBtn;
        public BitmapTextNode _multiplierTxt;
        public CheckBoxNode _shareChbx;
        public ControlNode _diceResultBorder;
        public BitmapTextNode _txt_you_won;
        public MultilineBitmapTextNode _txt_dice_result;
        public BitmapTextNode _winTxt;
        public BitmapTextNode _diceResultTxt;
        public ControlNode _specialBonusIndicationContainer;
        public ControlNode _promotion;
        /// <summary>
        /// These collections hold every match under the parent node, because FindAllById returns
        /// all nodes with that id.
        /// </summary>
        public System.Collections.Generic.IReadOnlyCollection<MultilineBitmapTextNode> _instructionstxt_what_a_star;
        public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _instructionstxt_look_for;
        public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _instructionstxt_you_won_the_star_multiplier;
        public System.Collections.Generic.IReadOnlyCollection<BitmapTextNode> _collectBtntxt_collect_btn;
        public BitmapTextNode _txt_sharing;
        public MultilineBitmapTextNode _txt_special_bonus;
        public MultilineBitmapTextNode _txt_boosted_special_bonus;
        public BitmapTextNode _specialBonusTxt;
        public ContainerNode _dice_bonus_promotion;
        public ContainerNode _texts;
        public BitmapTextNode _promotionMultiplierTxt;
        public BitmapTextNode _promotionMultiplierTxt_more;
        public BitmapTextNode _promotionMultiplierTxt_today;

        protected override void InitializeComponents()
        {
            // Lookups go from parent to child, so each container must be found before the nodes
            // inside it, for example _instructions before _multiplierTxt and _page before
            // _shareChbx.
            _diceAnimationContainer = _sceneObject.FindById<ControlNode>("diceAnimationContainer");
            _backgroundTouchObject = _diceAnimationContainer.FindById<WidgetNode>("backgroundTouchObject");
            _dice = _diceAnimationContainer.FindById<ControlNode>("dice");
            _coinIcon = _diceAnimationContainer.FindById<ContainerNode>("CoinIcon");
            _instructions = _diceAnimationContainer.FindById<ControlNode>("instructions");
            _page = _diceAnimationContainer.FindById<ContainerNode>("page");
            _collectBtn = _diceAnimationContainer.FindById<ButtonNode>("collectBtn");
            _multiplierTxt = _instructions.FindById<BitmapTextNode>("multiplierTxt");
            _shareChbx = _page.FindById<CheckBoxNode>("shareChbx");
            _diceResultBorder = _page.FindById<ControlNode>("diceResultBorder");
            _txt_you_won = _page.FindById<BitmapTextNode>("txt_you_won");
            _txt_dice_result = _page.FindById<MultilineBitmapTextNode>("txt_dice_result");
            _winTxt = _page.FindById<BitmapTextNode>("winTxt");
            _diceResultTxt = _page.FindById<BitmapTextNode>("diceResultTxt");
            _specialBonusIndicationContainer = _page.FindById<ControlNode>("SpecialBonusIndicationContainer");
            _promotion = _page.FindById<ControlNode>("promotion");
            _instructionstxt_what_a_star = _instructions.FindAllById<MultilineBitmapTextNode>("txt_what_a_star");
            _instructionstxt_look_for = _instructions.FindAllById<BitmapTextNode>("txt_look_for");
            _instructionstxt_you_won_the_star_multiplier = _instructions.FindAllById<BitmapTextNode>("txt_you_won_the_star_multiplier");
            _collectBtntxt_collect_btn = _collectBtn.FindAllById<BitmapTextNode>("txt_collect_btn");
            _txt_sharing = _shareChbx.FindById<BitmapTextNode>("txt_sharing");
            _txt_special_bonus = _specialBonusIndicationContainer.FindById<MultilineBitmapTextNode>("txt_special_bonus");
            _txt_boosted_special_bonus = _specialBonusIndicationContainer.FindById<MultilineBitmapTextNode>("txt_boosted_special_bonus");
            _specialBonusTxt = _specialBonusIndicationContainer.FindById<BitmapTextNode>("specialBonusTxt");
            _dice_bonus_promotion = _promotion.FindById<ContainerNode>("dice_bonus_promotion");
            _texts = _dice_bonus_promotion.FindById<ContainerNode>("texts");
            _promotionMultiplierTxt = _dice_bonus_promotion.FindById<BitmapTextNode>("promotionMultiplierTxt");
            _promotionMultiplierTxt_more = _texts.FindById<BitmapTextNode>("promotionMultiplierTxt_more");
            _promotionMultiplierTxt_today = _texts.FindById<BitmapTextNode>("promotionMultiplierTxt_today");
            // Base initialization runs only after every node reference has been assigned.
            base.InitializeComponents();
        }
        /// <summary>
        /// Format template for the percent text in EnablePromotion, read from the node's visible
        /// text.
        /// </summary>
        public string PromotionMultiplierTxtMoreText
        {
            get
            {
                return _promotionMultiplierTxt_more.GetVisualText();
            }
        }
        /// <summary>
        /// Format template for the multiplier text in EnablePromotion, read the same way.
        /// </summary>
        public string PromotionMultiplierTxtTodayText
        {
            get
            {
                return _promotionMultiplierTxt_today.GetVisualText();
            }
        }
    }
}
