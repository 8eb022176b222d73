/*
 * Shows a popup where the player picks one of four jackpot bets and returns the pick as an
 * EligibilityResult. InitializeComponents looks up the scene nodes into fields. The constructor
 * then wraps the four bet buttons into BetButton objects and the three prize boxes into
 * EligibilityPopupPoolElement objects, and posts each box's fixed colour. WithData, WithIcon and
 * WithPools each return the popup so they can be chained; WithData sorts the bets, puts every
 * button into a training, play or locked state, and precomputes what the back button returns.
 * Training and play buttons close the popup with their index, bet and status, while locked buttons
 * open their tooltip, and a touch filter added on the first such click hides the tooltips again.
 * UpdatePools redraws the prize boxes through the pool source stored by WithPools.
 */
using Navigator = BRITEVEX.Arena.Navigator;
namespace BRITEVEX.Jackpot.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using API.Model;
    using CommonViews.Items;
    using SF.Common;
    using SF.Common.UI;
    using Extensions;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events.Filters;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Sprite;
    using ContentSystem.Scenes;

    /// <summary>
    /// Ties the class to its scene file for the UI screen in the Hd scene version; the id strings
    /// in InitializeComponents refer to nodes of this scene, so renaming a node there means
    /// changing the matching string below.
    /// </summary>
    [SceneResource("Jackpot/Popups/sceneBetPopup@.object", ScreenConstructor.UI, SceneVersion.Hd)]
    public class EligibilityPopup : PopupV3<EligibilityResult>
    {
        /// <summary>
        /// Its Root holds the event filter list that AddTouchFilter adds to and Dispose removes
        /// from.
        /// </summary>
        private readonly Navigator _navigator;
        /// <summary>
        /// Factory delegate for the touch filter; AddTouchFilter calls it at most once per popup,
        /// guarded by the null check on _touchFilter.
        /// </summary>
        private readonly RectangularTouchFilter.Factory _rectangularTouchFilterFactory;
        /// <summary>
        /// Four wrappers in the order BetButton4, BetButton3, BetButton2, BetButton1; index i of
        /// this array is paired with the i-th smallest bet in WithData and is the index reported in
        /// EligibilityResult.
        /// </summary>
        private readonly BetButton[] _betButtons;
        /// <summary>
        /// Button nodes of the bets above userMaxBet, filled by WithData; AddTouchFilter copies the
        /// list into an array when it first builds the filter, so a button added after that is not
        /// one of the filter's areas.
        /// </summary>
        private readonly List<AbstractNode> _lockedButtons = new List<AbstractNode>();
        /// <summary>
        /// Null until the first locked-button click creates it in AddTouchFilter; it is then kept
        /// until Dispose takes it off the navigator root.
        /// </summary>
        private RectangularTouchFilter _touchFilter;
        /// <summary>
        /// Created empty in the constructor under _gameContainer; WithIcon sets its sprite sheet
        /// and origin.
        /// </summary>
        private readonly SpriteReferenceNode _gameIconNode;
        /// <summary>
        /// Index 0 is the bronze third box, 1 the silver second box and 2 the gold first box;
        /// WithPools pairs pools[i] with element i.
        /// </summary>
        private readonly EligibilityPopupPoolElement[] _eligibilityPopupPoolElements;
        /// <summary>
        /// Pool source saved by WithPools so UpdatePools can read fresh pools later without being
        /// handed them again.
        /// </summary>
        private Func<JackpotPool[]> _getPools;
        /// <summary>
        /// Cut-off time for winner announcements: only winners strictly later than this are treated
        /// as new. It is taken from the first WithPools call that passes a non-null timestamp and
        /// is not changed afterwards.
        /// </summary>
        private long? _dontShowBeforeTimestamp;
        /// <summary>
        /// Result that the back button closes with; computed at the end of WithData from the
        /// highest bet not above userMaxBet.
        /// </summary>
        private EligibilityResult _backButtonEligibilityResult;

        /// <summary>
        /// These public node fields are filled by InitializeComponents. Each name spells the path
        /// of the node it was found under, so _betButton2BetButtonContainerBetButtonButtonModesLock
        /// is the Lock node inside ButtonModes, inside BetButton, inside BetButtonContainer, inside
        /// BetButton2.
        /// </summary>
        public MultilineBitmapTextNode _higher;
        public ControlNode _gameContainer;
        public ControlNode _firstBox;
        public ControlNode _secondBox;
        public ControlNode _thirdBox;
        public ControlNode _prizePool1;
        public ControlNode _prizePool2;
        public ControlNode _prizePool3;
        public ControlNode _betButton4;
        public ControlNode _betButton3;
        public ControlNode _betButton2;
        public ControlNode _betButton1;
        public ControlNode _firstBoxTextModes;
        public ControlNode _secondBoxTextModes;
        public ControlNode _thirdBoxTextModes;
        public BitmapTextNode _prizePool1PrizePoolBronzeTxt;
        public BitmapTextNode _prizePool2PrizePoolBronzeTxt;
        public BitmapTextNode _prizePool3PrizePoolBronzeTxt;
        public BitmapTextNode _prizePool1PrizePoolGoldTxt;
        public BitmapTextNode _prizePool2PrizePoolGoldTxt;
        public BitmapTextNode _prizePool3PrizePoolGoldTxt;
        public BitmapTextNode _prizePool1PrizePoolSilverTxt;
        public BitmapTextNode _prizePool2PrizePoolSilverTxt;
        public BitmapTextNode _prizePool3PrizePoolSilverTxt;
        public ControlNode _betButton4BetButtonContainer;
        public ControlNode _betButton3BetButtonContainer;
        public ControlNode _betButton2BetButtonContainer;
        public ControlNode _betButton1BetButtonContainer;
        public BitmapTextNode _firstBoxTextModesMinorTxt;
        public BitmapTextNode _secondBoxTextModesMinorTxt;
        public BitmapTextNode _thirdBoxTextModesMinorTxt;
        public ButtonNode _betButton4BetButtonContainerBetButton;
        public ButtonNode _betButton3BetButtonContainerBetButton;
        public ButtonNode _betButton2BetButtonContainerBetButton;
        public ButtonNode _betButton1BetButtonContainerBetButton;
        public ControlNode _betButton4BetButtonContainerBetButtonButtonModes;
        public ControlNode _betButton3BetButtonContainerBetButtonButtonModes;
        public ControlNode _betButton2BetButtonContainerBetButtonButtonModes;
        public ControlNode _betButton1BetButtonContainerBetButtonButtonModes;
        public BitmapTextNode _betButton4BetButtonContainerBetButtonButtonModesBtnNameBlack;
        public BitmapTextNode _betButton3BetButtonContainerBetButtonButtonModesBtnNameBlack;
        public BitmapTextNode _betButton2BetButtonContainerBetButtonButtonModesBtnNameBlack;
        public BitmapTextNode _betButton1BetButtonContainerBetButtonButtonModesBtnNameBlack;
        public ControlNode _betButton4BetButtonContainerBetButtonButtonModesLock;
        public ControlNode _betButton3BetButtonContainerBetButtonButtonModesLock;
        public ControlNode _betButton2BetButtonContainerBetButtonButtonModesLock;
        public ControlNode _betButton1BetButtonContainerBetButtonButtonModesLock;
        public ControlNode _betButton4BetButtonContainerBetButtonButtonModesButtonTooltip;
        public ControlNode _betButton3BetButtonContainerBetButtonButtonModesButtonTooltip;
        public ControlNode _betButton2BetButtonContainerBetButtonButtonModesButtonTooltip;
        public ControlNode _betButton1BetButtonContainerBetButtonButtonModesButtonTooltip;
        public ControlNode _betButton4BetButtonContainerBetButtonButtonModesArrowContainer;
        public ControlNode _betButton3BetButtonContainerBetButtonButtonModesArrowContainer;
        public ControlNode _betButton2BetButtonContainerBetButtonButtonModesArrowContainer;
        public ControlNode _betButton1BetButtonContainerBetButtonButtonModesArrowContainer;
        public BitmapTextNode _betButton4BetButtonContainerBetButtonButtonModesBtnName;
        public BitmapTextNode _betButton3BetButtonContainerBetButtonButtonModesBtnName;
        public BitmapTextNode _betButton2BetButtonContainerBetButtonButtonModesBtnName;
        public BitmapTextNode _betButton1BetButtonContainerBetButtonButtonModesBtnName;
        public ControlNode _betButton4BetButtonContainerBetButtonButtonModesRibbon;
        public ControlNode _betButton3BetButtonContainerBetButtonButtonModesRibbon;
        public ControlNode _betButton2BetButtonContainerBetButtonButtonModesRibbon;
        public ControlNode _betButton1BetButtonContainerBetButtonButtonModesRibbon;
        public BitmapTextNode _betButton4BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt;
        public BitmapTextNode _betButton3BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt;
        public BitmapTextNode _betButton2BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt;
        public BitmapTextNode _betButton1BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt;

        /// <summary>
        /// Bundles one bet button's ButtonNode, its two name labels and the actions that post state
        /// events to that button's own nodes, so WithData can treat all four buttons alike by array
        /// index.
        /// </summary>
        private class BetButton
        {
            public readonly ButtonNode Button;

            private readonly BitmapTextNode _btnName;
            private readonly BitmapTextNode _btnNameBlack;
            private readonly BitmapTextNode _tooltipBitmapTextSceneObject;

            /// <summary>
            /// Subscriptions go straight to the underlying ButtonNode's Clicked event; the wrapper
            /// keeps no handler list of its own.
            /// </summary>
            public event Action Clicked
            {
                add => Button.Clicked += value;
                remove => Button.Clicked -= value;
            }

            /// <summary>
            /// Each action is bound in the popup constructor to the matching BetButtonN method, so
            /// invoking it posts one state-machine event to that button's nodes only.
            /// </summary>
            public readonly Action YellowState;
            public readonly Action HideLock;
            public readonly Action ShowTooltip;
            public readonly Action HideTooltip;
            public readonly Action ShowArrow;

            public BetButton(ButtonNode button, BitmapTextNode btnName, BitmapTextNode btnNameBlack,
                Action yellowState, Action hideLock, Action showTooltip, Action hideTooltip, Action showArrow)
            {
                Button = button;
                _btnName = btnName;
                _btnNameBlack = btnNameBlack;
                YellowState = yellowState;
                HideLock = hideLock;
                ShowTooltip = showTooltip;
                HideTooltip = hideTooltip;
                ShowArrow = showArrow;
            }

            /// <summary>
            /// Writes one string into both the normal and the black label, so the two labels carry
            /// the same bet text whichever one the button's state shows.
            /// </summary>
            public void SetName(string name)
            {
                _btnName.TextLineRenderer.Text = _btnNameBlack.TextLineRenderer.Text = name;
            }
        }

        /// <summary>
        /// The body reads node fields such as _betButton4BetButtonContainerBetButton and _thirdBox,
        /// which only InitializeComponents assigns, so it relies on the base constructor having run
        /// InitializeComponents; otherwise those fields would still be null here.
        /// </summary>
        public EligibilityPopup(ContainerNode rootNode, Navigator navigator, IHierarchicContentManager contentManager,
            RectangularTouchFilter.Factory rectangularTouchFilterFactory) : base(rootNode, contentManager)
        {
            _navigator = navigator;
            _rectangularTouchFilterFactory = rectangularTouchFilterFactory;
            // Slot 0 gets the BetButton4 node set and slot 3 the BetButton1 set. Because WithData
            // sorts bets ascending, BetButton4 shows the lowest bet and BetButton1 the highest,
            // and the arrow actions climb in the same order: Fair, Good, Great, then Best chance.
            _betButtons = new[]
            {
                new BetButton(_betButton4BetButtonContainerBetButton,
                    _betButton4BetButtonContainerBetButtonButtonModesBtnName,
                    _betButton4BetButtonContainerBetButtonButtonModesBtnNameBlack,
                    BetButton4BetButtonContainer_ShowYellow,
                    BetButton4BetButtonContainerBetButtonButtonModesLock_HideElement,
                    BetButton4BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement,
                    BetButton4BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement,
                    BetButton4BetButtonContainerBetButtonButtonModesArrowContainer_ShowFairChance),
                new BetButton(_betButton3BetButtonContainerBetButton,
                    _betButton3BetButtonContainerBetButtonButtonModesBtnName,
                    _betButton3BetButtonContainerBetButtonButtonModesBtnNameBlack,
                    BetButton3BetButtonContainer_ShowYellow,
                    BetButton3BetButtonContainerBetButtonButtonModesLock_HideElement,
                    BetButton3BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement,
                    BetButton3BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement,
                    BetButton3BetButtonContainerBetButtonButtonModesArrowContainer_ShowGoodChance),
                new BetButton(_betButton2BetButtonContainerBetButton,
                    _betButton2BetButtonContainerBetButtonButtonModesBtnName,
                    _betButton2BetButtonContainerBetButtonButtonModesBtnNameBlack,
                    BetButton2BetButtonContainer_ShowYellow,
                    BetButton2BetButtonContainerBetButtonButtonModesLock_HideElement,
                    BetButton2BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement,
                    BetButton2BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement,
                    BetButton2BetButtonContainerBetButtonButtonModesArrowContainer_ShowGreatChance),
                new BetButton(_betButton1BetButtonContainerBetButton,
                    _betButton1BetButtonContainerBetButtonButtonModesBtnName,
                    _betButton1BetButtonContainerBetButtonButtonModesBtnNameBlack,
                    BetButton1BetButtonContainer_ShowYellow,
                    BetButton1BetButtonContainerBetButtonButtonModesLock_HideElement,
                    BetButton1BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement,
                    BetButton1BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement,
                    BetButton1BetButtonContainerBetButtonButtonModesArrowContainer_ShowBestChance),
            };

            // Takes the enter actions of each box's fade-in and fade-out states straight from that
            // box's state machine. The ids are the same strings the FadeIn and FadeOut posting
            // methods send, and they must name states in the scene.
            var thirdBoxShowWinnerBronzeFadeInAction =
                _thirdBox.StateMachine.FindStateById("ShowWinnerBronzeFadeIn")
                    .EnterAction;
            var secondBoxShowWinnerSilverFadeInAction =
                _secondBox.StateMachine.FindStateById("ShowWinnerSilverFadeIn")
                    .EnterAction;
            var firstBoxShowWinnerGoldFadeInAction =
                _firstBox.StateMachine.FindStateById("ShowWinnerGoldFadeIn")
                    .EnterAction;
            var thirdBoxShowWinnerBronzeFadeOutAction =
                _thirdBox.StateMachine.FindStateById("ShowWinnerBronzeFadeOut")
                    .EnterAction;
            var secondBoxShowWinnerSilverFadeOutAction =
                _secondBox.StateMachine.FindStateById("ShowWinnerSilverFadeOut")
                    .EnterAction;
            var firstBoxShowWinnerGoldFadeOutAction =
                _firstBox.StateMachine.FindStateById("ShowWinnerGoldFadeOut")
                    .EnterAction;
            // The order here is bronze, silver, gold, matching pools[0], pools[1] and pools[2] in
            // WithPools. Each element gets its box's minor label, the prize text in that box's own
            // colour, and the show, default and fade methods of that one box.
            _eligibilityPopupPoolElements = new[]
            {
                new EligibilityPopupPoolElement(_thirdBoxTextModesMinorTxt, _prizePool3PrizePoolBronzeTxt,
                    ThirdBox_ShowWinnerBronzeFadeIn, ThirdBox_ShowWinnerBronze, ThirdBox_ShowDefault,
                    ThirdBox_ShowWinnerBronzeFadeOut, thirdBoxShowWinnerBronzeFadeInAction,
                    thirdBoxShowWinnerBronzeFadeOutAction),
                new EligibilityPopupPoolElement(_secondBoxTextModesMinorTxt, _prizePool2PrizePoolSilverTxt,
                    SecondBox_ShowWinnerSilverFadeIn,
                    SecondBox_ShowWinnerSilver, SecondBox_ShowDefault, SecondBox_ShowWinnerSilverFadeOut,
                    secondBoxShowWinnerSilverFadeInAction,
                    secondBoxShowWinnerSilverFadeOutAction),
                new EligibilityPopupPoolElement(_firstBoxTextModesMinorTxt, _prizePool1PrizePoolGoldTxt,
                    FirstBox_ShowWinnerGoldFadeIn,
                    FirstBox_ShowWinnerGold, FirstBox_ShowDefault, FirstBox_ShowWinnerGoldFadeOut,
                    firstBoxShowWinnerGoldFadeInAction, firstBoxShowWinnerGoldFadeOutAction),
            };
            // Fixes each prize text and box label to its tier colour once at construction: pool
            // and box 1 gold, 2 silver, 3 bronze. These are the same tiers the pool elements above
            // were wired with.
            PrizePool1_ShowGoldColor();
            PrizePool2_ShowSilverColor();
            PrizePool3_ShowBronzeColor();
            FirstBoxTextModes_ShowGoldColor();
            SecondBoxTextModes_ShowSilverColor();
            ThirdBoxTextModes_ShowBronzeColor();
            // The sprite node is added without a sheet here; WithIcon fills it in and centres it.
            _gameIconNode = new SpriteReferenceNode(Game);
            _gameContainer.AddChild(_gameIconNode);
        }

        /// <summary>
        /// Needs at least four bets, one per button. bets[0] and bets[i] are read without a length
        /// check, so an empty or shorter array throws, and with more than four only the four
        /// smallest are shown.
        /// </summary>
        public EligibilityPopup WithData(double[] bets, double jackpotMinBet, double userMaxBet, bool showArrows)
        {
            // Sorting into a new array leaves the caller's array unchanged and lines the bets up
            // with the button slots, lowest first.
            bets = bets.OrderBy(b => b).ToArray();

            // Starts at slot 0, so the back button still has a bet when none is affordable; the
            // loop raises it to the highest bet that does not exceed userMaxBet.
            var bestEligibilityBetIndex = 0;
            var bestEligibilityBet = bets[0];
            for (var i = 0; i < _betButtons.Length; i++)
            {
                // After sorting, slot i shows the i-th smallest bet.
                var bet = bets[i];
                var betButton = _betButtons[i];
                // Both labels of the button get the bet as formatted by ToCommaSeparatedString.
                betButton.SetName(bet.ToCommaSeparatedString());
                // Bets ascend, so each later match overwrites the earlier one and the last bet
                // with userMaxBet >= bet wins. Example: bets 100, 500, 1000, 5000 and userMaxBet
                // 700 leave index 1 and bet 500.
                if (userMaxBet.CompareTo(bet) >= 0)
                {
                    bestEligibilityBet = bet;
                    bestEligibilityBetIndex = i;
                }

                // Each bet falls into one of three cases. Example with jackpotMinBet 500,
                // userMaxBet 700 and bets 100, 500, 1000, 5000: 100 is affordable but below the
                // minimum, so it is training. 500 is affordable and at the minimum, so it takes
                // the last branch and is play. 1000 and 5000 are above userMaxBet, so they are
                // locked.
                if (jackpotMinBet.CompareTo(bet) > 0 && userMaxBet.CompareTo(bet) >=
                    0) //bet < jackpotMinBet && bet <= userMaxBet
                {
                    // A fresh copy of i for the closure. The for-loop variable is one variable for
                    // the whole loop, so capturing i directly would make every handler report 4.
                    // bet and betButton are declared inside the loop body and are already fresh on
                    // each pass.
                    var index = i;
                    // The lock is hidden because the bet is affordable, but YellowState is not
                    // called, unlike for play buttons.
                    betButton.HideLock();
                    betButton.Clicked += () =>
                    {
                        // Closes the popup with this button's slot index, its bet and
                        // TrainingMode.
                        DoClose(new EligibilityResult(index, bet, EligibilityStatus.TrainingMode));
                    };
                }
                else if (bet.CompareTo(userMaxBet) > 0)
                {
                    // Unaffordable bets at or above jackpotMinBet still turn yellow and can show
                    // their arrow; unaffordable bets below jackpotMinBet get neither.
                    if (bet.CompareTo(jackpotMinBet) >= 0) //userMaxBet < bet && jackpotMinBet <= bet
                    {
                        betButton.YellowState();
                        // showArrows only decides the arrow; colour, lock and click behaviour
                        // depend on the bet alone.
                        if (showArrows)
                            betButton.ShowArrow();
                    }

                    // Walks all four buttons so at most one tooltip is open: every other tooltip
                    // is hidden and this one is shown. The touch filter is added before the
                    // tooltip opens, and AddTouchFilter does nothing after its first call.
                    betButton.Clicked += () =>
                    {
                        foreach (var b in _betButtons)
                        {
                            if (b != betButton)
                            {
                                b.HideTooltip();
                            }
                            else
                            {
                                AddTouchFilter();
                                b.ShowTooltip();
                            }
                        }
                    };
                    // Collected so AddTouchFilter can pass the locked buttons to the filter as its
                    // areas.
                    _lockedButtons.Add(betButton.Button);
                }
                else //jackpotMinBet <= bet && bet <= userMaxBet
                {
                    // Here jackpotMinBet <= bet <= userMaxBet, so the bet is both affordable and
                    // jackpot-eligible: the button turns yellow, loses its lock and may show its
                    // arrow.
                    betButton.YellowState();
                    betButton.HideLock();
                    if (showArrows)
                        betButton.ShowArrow();
                    // Same per-pass copy of i as in the training branch.
                    var index = i;
                    betButton.Clicked += () =>
                    {
                        // Closes with the slot index and bet this button shows and the Play
                        // status.
                        DoClose(new EligibilityResult(index, bet, EligibilityStatus.Play));
                    };
                }

                // Runs for every button after its case is set, so all four tooltips start hidden
                // whatever state the scene loaded them in.
                betButton.HideTooltip();
            }

            // The status is judged against the chosen bet, the same way a button click does, or
            // against userMaxBet when no bet is affordable.
            // Example: userMaxBet 300, jackpotMinBet 500 and bets 100, 500, 1000, 5000 give index
            // 0, bet 100, TrainingMode. With userMaxBet 50 nothing is affordable, and the result
            // is still index 0, bet 100.
            _backButtonEligibilityResult = new EligibilityResult(bestEligibilityBetIndex, bestEligibilityBet,
                Math.Min(bestEligibilityBet, userMaxBet) < jackpotMinBet ? EligibilityStatus.TrainingMode : EligibilityStatus.Play);
            // Returning the popup itself lets WithIcon and WithPools be chained onto this call.
            return this;
        }

        /// <summary>
        /// A null icon leaves the node's current sprite as it is and just returns the popup.
        /// </summary>
        public EligibilityPopup WithIcon(SpriteFrameSheet icon)
        {
            if (icon != null)
            {
                _gameIconNode.SpriteFrameSheetReference = icon;
                // The pivot is centred on the first frame's size using integer halving; for
                // example, a 128 by 97 frame gives origin 64, 48. The sheet needs at least one
                // frame, as FrameArray[0] is read directly.
                var size = icon.FrameArray[0].Dimension;
                _gameIconNode.TransformModel.Origin = new Vector2D(size.Width >> 1, size.Height >> 1);
            }

            return this;
        }

        /// <summary>
        /// Redraws the three prize boxes from getPools. noAnimations is passed on to ShowWinner,
        /// and timestamp can set the announcement cut-off only while none is set yet.
        /// </summary>
        public EligibilityPopup WithPools(Func<JackpotPool[]> getPools, bool noAnimations, long? timestamp)
        {
            // Only the first non-null timestamp is kept. Later calls, including UpdatePools, which
            // passes null, cannot move the cut-off.
            if (!_dontShowBeforeTimestamp.HasValue)
                _dontShowBeforeTimestamp = timestamp;

            // Stored before the null check, so UpdatePools can try again even when this read
            // returned null.
            _getPools = getPools;
            // The pools are read once per call and used only for this pass.
            var pools = getPools();
            if (pools == null)
            {
                // With no pools, the boxes keep whatever they showed before.
                return this;
            }

            // Pools beyond the three boxes are ignored, and with fewer pools the remaining boxes
            // are left untouched.
            var count = Math.Min(_eligibilityPopupPoolElements.Length, pools.Length);
            for (var i = 0; i < count; i++)
            {
                var pool = pools[i];
                var poolElement = _eligibilityPopupPoolElements[i];
                // Winner may be null; the null check comes first in the condition below, before
                // IsMe or Timestamp is read.
                var winner = pool.Winner;
                // A winner is new only if it exists, has IsMe false, is later than the last winner
                // shown in this box, and is strictly after the cut-off. With no cut-off set, no
                // winner is new. Example: cut-off 1000, last shown 1200 and winner at 1500 give
                // true; on the next update the same winner fails 1200 < 1500 because last shown is
                // now 1500.
                var newWinner = winner != null && !winner.IsMe && poolElement.LastWinnerShownTimestamp < winner.Timestamp
                                && _dontShowBeforeTimestamp.HasValue &&
                                winner.Timestamp > _dontShowBeforeTimestamp.GetValueOrDefault();
                // Both a new winner and a pool in Contributing status take the ShowWinner path;
                // newWinner goes along as its second argument, and only a real new winner has its
                // timestamp recorded.
                if (newWinner || pool.Status == JackpotPoolStatus.Contributing)
                {
                    poolElement.ShowWinner(noAnimations, newWinner);
                    // Recording the timestamp stops the same winner from counting as new on later
                    // updates.
                    if (newWinner)
                        poolElement.LastWinnerShownTimestamp = winner.Timestamp;
                }
                else
                {
                    // Otherwise the box shows the pool's current prize.
                    poolElement.SetPrize(pool.Prize);
                }

                // The pool name is set in every case, after whichever branch ran.
                poolElement.SetPoolName(pool.Name);
            }

            return this;
        }

        /// <summary>
        /// Ignores its argument and re-reads pools through the source saved by the last WithPools,
        /// with animations on and no new cut-off. WithPools must have run first, since _getPools is
        /// otherwise null and invoking it throws.
        /// </summary>
        public void UpdatePools(JackpotCollection jackpotCollection) => WithPools(_getPools, false, null);

        protected override void OnBackButton()
        {
            // Back closes the popup with the result precomputed at the end of WithData.
            DoClose(_backButtonEligibilityResult);
        }

        /// <summary>
        /// Builds the filter on the first call only and hooks it into the navigator root, so
        /// repeated tooltip clicks reuse one filter.
        /// </summary>
        private void AddTouchFilter()
        {
            if (_touchFilter == null)
            {
                // The filter is built in BlockOutsideArea mode with the locked buttons collected
                // so far as its areas, and named after this class.
                _touchFilter = _rectangularTouchFilterFactory(RectangularTouchFilter.Mode.BlockOutsideArea,
                    $"{nameof(EligibilityPopup)}.TouchFilter", ExclusivityState.Default, _lockedButtons.ToArray());
                // Touches outside those buttons raise TouchOutsideAllowedAreas, and the handler
                // hides every tooltip.
                _touchFilter.TouchOutsideAllowedAreas += TouchPanelOnUp;
                // Registered on the navigator root's filter list; Dispose removes it from there
                // again.
                _navigator.Root.EventFilters.Add(_touchFilter);
            }
        }

        /// <summary>
        /// The filter's handler for touches outside the locked buttons; it hides the tooltip of
        /// every bet button, including ones already hidden.
        /// </summary>
        private void TouchPanelOnUp()
        {
            foreach (var b in _betButtons)
            {
                b.HideTooltip();
            }
        }

        /// <summary>
        /// Takes the filter off the navigator root before the base dispose runs. When no locked
        /// button was ever clicked, _touchFilter is still null at this point.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _navigator.Root.EventFilters.Remove(_touchFilter);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// From here to InitializeComponents, each method posts one named event to one node's state
        /// machine; the strings are the event names of the scene's state machines. For the gold
        /// first box, ShowWinnerGold, ShowDefault and the gold fade pair are the ones wired to its
        /// pool element in the constructor.
        /// </summary>
        public void FirstBox_ShowDefault()
        {
            _firstBox.PostStateMachineEvent("ShowDefault");
        }

        public void FirstBox_ShowWinnerGold()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerGold");
        }

        public void FirstBox_ShowWinnerSilver()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerSilver");
        }

        public void FirstBox_ShowWinnerBronze()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerBronze");
        }

        public void FirstBox_ShowWinnerGoldFadeIn()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerGoldFadeIn");
        }

        public void FirstBox_ShowWinnerSilverFadeIn()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerSilverFadeIn");
        }

        public void FirstBox_ShowWinnerBronzeFadeIn()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerBronzeFadeIn");
        }

        public void FirstBox_ShowWinnerGoldFadeOut()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerGoldFadeOut");
        }

        public void FirstBox_ShowWinnerSilverFadeOut()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerSilverFadeOut");
        }

        public void FirstBox_ShowWinnerBronzeFadeOut()
        {
            _firstBox.PostStateMachineEvent("ShowWinnerBronzeFadeOut");
        }

        /// <summary>
        /// Colour events for the first box's label; the constructor posts ShowGoldColor here once.
        /// </summary>
        public void FirstBoxTextModes_ShowGoldColor()
        {
            _firstBoxTextModes.PostStateMachineEvent("ShowGoldColor");
        }

        public void FirstBoxTextModes_ShowSilverColor()
        {
            _firstBoxTextModes.PostStateMachineEvent("ShowSilverColor");
        }

        public void FirstBoxTextModes_ShowBronzeColor()
        {
            _firstBoxTextModes.PostStateMachineEvent("ShowBronzeColor");
        }

        public void FirstBoxTextModes_ShowGrayColor()
        {
            _firstBoxTextModes.PostStateMachineEvent(
                "ShowGrayColor");
        }

        /// <summary>
        /// The silver second box: ShowWinnerSilver, ShowDefault and the silver fade pair are wired
        /// to the middle pool element.
        /// </summary>
        public void SecondBox_ShowDefault()
        {
            _secondBox.PostStateMachineEvent("ShowDefault");
        }

        public void SecondBox_ShowWinnerGold()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerGold");
        }

        public void SecondBox_ShowWinnerSilver()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerSilver");
        }

        public void SecondBox_ShowWinnerBronze()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerBronze");
        }

        public void SecondBox_ShowWinnerGoldFadeIn()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerGoldFadeIn");
        }

        public void SecondBox_ShowWinnerSilverFadeIn()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerSilverFadeIn");
        }

        public void SecondBox_ShowWinnerBronzeFadeIn()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerBronzeFadeIn");
        }

        public void SecondBox_ShowWinnerGoldFadeOut()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerGoldFadeOut");
        }

        public void SecondBox_ShowWinnerSilverFadeOut()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerSilverFadeOut");
        }

        public void SecondBox_ShowWinnerBronzeFadeOut()
        {
            _secondBox.PostStateMachineEvent("ShowWinnerBronzeFadeOut");
        }

        /// <summary>
        /// Label colour events for the second box; the constructor posts ShowSilverColor.
        /// </summary>
        public void SecondBoxTextModes_ShowGoldColor()
        {
            _secondBoxTextModes.PostStateMachineEvent("ShowGoldColor");
        }

        public void SecondBoxTextModes_ShowSilverColor()
        {
            _secondBoxTextModes.PostStateMachineEvent("ShowSilverColor");
        }

        public void SecondBoxTextModes_ShowBronzeColor()
        {
            _secondBoxTextModes.PostStateMachineEvent("ShowBronzeColor");
        }

        public void SecondBoxTextModes_ShowGrayColor()
        {
            _secondBoxTextModes.PostStateMachineEvent(
                "ShowGrayColor");
        }

        /// <summary>
        /// The bronze third box: ShowWinnerBronze, ShowDefault and the bronze fade pair belong to
        /// pool element 0.
        /// </summary>
        public void ThirdBox_ShowDefault()
        {
            _thirdBox.PostStateMachineEvent("ShowDefault");
        }

        public void ThirdBox_ShowWinnerGold()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerGold");
        }

        public void ThirdBox_ShowWinnerSilver()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerSilver");
        }

        public void ThirdBox_ShowWinnerBronze()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerBronze");
        }

        public void ThirdBox_ShowWinnerGoldFadeIn()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerGoldFadeIn");
        }

        public void ThirdBox_ShowWinnerSilverFadeIn()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerSilverFadeIn");
        }

        public void ThirdBox_ShowWinnerBronzeFadeIn()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerBronzeFadeIn");
        }

        public void ThirdBox_ShowWinnerGoldFadeOut()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerGoldFadeOut");
        }

        public void ThirdBox_ShowWinnerSilverFadeOut()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerSilverFadeOut");
        }

        public void ThirdBox_ShowWinnerBronzeFadeOut()
        {
            _thirdBox.PostStateMachineEvent("ShowWinnerBronzeFadeOut");
        }

        /// <summary>
        /// Colour events for the third box's label; ShowBronzeColor is posted at construction.
        /// </summary>
        public void ThirdBoxTextModes_ShowGoldColor()
        {
            _thirdBoxTextModes.PostStateMachineEvent("ShowGoldColor");
        }

        public void ThirdBoxTextModes_ShowSilverColor()
        {
            _thirdBoxTextModes.PostStateMachineEvent("ShowSilverColor");
        }

        public void ThirdBoxTextModes_ShowBronzeColor()
        {
            _thirdBoxTextModes.PostStateMachineEvent("ShowBronzeColor");
        }

        public void ThirdBoxTextModes_ShowGrayColor()
        {
            _thirdBoxTextModes.PostStateMachineEvent(
                "ShowGrayColor");
        }

        /// <summary>
        /// Prize text colour events; the constructor sets pool 1 gold, pool 2 silver and pool 3
        /// bronze.
        /// </summary>
        public void PrizePool1_ShowBronzeColor()
        {
            _prizePool1.PostStateMachineEvent("ShowBronzeColor");
        }

        public void PrizePool1_ShowGoldColor()
        {
            _prizePool1.PostStateMachineEvent("ShowGoldColor");
        }

        public void PrizePool1_ShowSilverColor()
        {
            _prizePool1.PostStateMachineEvent("ShowSilverColor");
        }

        public void PrizePool2_ShowBronzeColor()
        {
            _prizePool2.PostStateMachineEvent("ShowBronzeColor");
        }

        public void PrizePool2_ShowGoldColor()
        {
            _prizePool2.PostStateMachineEvent("ShowGoldColor");
        }

        public void PrizePool2_ShowSilverColor()
        {
            _prizePool2.PostStateMachineEvent("ShowSilverColor");
        }

        public void PrizePool3_ShowBronzeColor()
        {
            _prizePool3.PostStateMachineEvent("ShowBronzeColor");
        }

        public void PrizePool3_ShowGoldColor()
        {
            _prizePool3.PostStateMachineEvent("ShowGoldColor");
        }

        public void PrizePool3_ShowSilverColor()
        {
            _prizePool3.PostStateMachineEvent("ShowSilverColor");
        }

        /// <summary>
        /// BetButton4 is slot 0 and so shows the lowest bet; ShowYellow on its container is the
        /// YellowState action of that slot.
        /// </summary>
        public void BetButton4BetButtonContainer_ShowWhite()
        {
            _betButton4BetButtonContainer.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton4BetButtonContainer_ShowYellow()
        {
            _betButton4BetButtonContainer.PostStateMachineEvent(
                "ShowYellow");
        }

        /// <summary>
        /// Hover-sound and up events go to the ButtonNode itself, one level below the container.
        /// </summary>
        public void BetButton4BetButtonContainerBetButton_NoSoundHover()
        {
            _betButton4BetButtonContainerBetButton.PostStateMachineEvent("noSoundHover");
        }

        public void BetButton4BetButtonContainerBetButton_YesSoundHover()
        {
            _betButton4BetButtonContainerBetButton.PostStateMachineEvent("yesSoundHover");
        }

        public void BetButton4BetButtonContainerBetButton_Up()
        {
            _betButton4BetButtonContainerBetButton.PostStateMachineEvent("up");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModes_ShowWhite()
        {
            _betButton4BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModes_ShowYellow()
        {
            _betButton4BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowYellow");
        }

        /// <summary>
        /// Lock visibility; HideElement is the HideLock action called for affordable bets.
        /// </summary>
        public void BetButton4BetButtonContainerBetButtonButtonModesLock_ShowElement()
        {
            _betButton4BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModesLock_HideElement()
        {
            _betButton4BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "HideElement");
        }

        /// <summary>
        /// Tooltip visibility, reached through the ShowTooltip and HideTooltip actions.
        /// </summary>
        public void BetButton4BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement()
        {
            _betButton4BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement()
        {
            _betButton4BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "HideElement");
        }

        /// <summary>
        /// Arrow grade events; slot 0 is given ShowFairChance as its ShowArrow action.
        /// </summary>
        public void BetButton4BetButtonContainerBetButtonButtonModesArrowContainer_ShowEmpty()
        {
            _betButton4BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowEmpty");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModesArrowContainer_ShowGoodChance()
        {
            _betButton4BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGoodChance");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModesArrowContainer_ShowGreatChance()
        {
            _betButton4BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGreatChance");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModesArrowContainer_ShowBestChance()
        {
            _betButton4BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowBestChance");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModesArrowContainer_ShowFairChance()
        {
            _betButton4BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowFairChance");
        }

        /// <summary>
        /// Ribbon visibility events for this button.
        /// </summary>
        public void BetButton4BetButtonContainerBetButtonButtonModesRibbon_ShowElement()
        {
            _betButton4BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton4BetButtonContainerBetButtonButtonModesRibbon_HideElement()
        {
            _betButton4BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "HideElement");
        }

        /// <summary>
        /// BetButton3 is slot 1; its ShowArrow action is ShowGoodChance.
        /// </summary>
        public void BetButton3BetButtonContainer_ShowWhite()
        {
            _betButton3BetButtonContainer.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton3BetButtonContainer_ShowYellow()
        {
            _betButton3BetButtonContainer.PostStateMachineEvent(
                "ShowYellow");
        }

        public void BetButton3BetButtonContainerBetButton_NoSoundHover()
        {
            _betButton3BetButtonContainerBetButton.PostStateMachineEvent("noSoundHover");
        }

        public void BetButton3BetButtonContainerBetButton_YesSoundHover()
        {
            _betButton3BetButtonContainerBetButton.PostStateMachineEvent("yesSoundHover");
        }

        public void BetButton3BetButtonContainerBetButton_Up()
        {
            _betButton3BetButtonContainerBetButton.PostStateMachineEvent("up");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModes_ShowWhite()
        {
            _betButton3BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModes_ShowYellow()
        {
            _betButton3BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowYellow");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesLock_ShowElement()
        {
            _betButton3BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesLock_HideElement()
        {
            _betButton3BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "HideElement");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement()
        {
            _betButton3BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement()
        {
            _betButton3BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "HideElement");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesArrowContainer_ShowEmpty()
        {
            _betButton3BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowEmpty");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesArrowContainer_ShowGoodChance()
        {
            _betButton3BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGoodChance");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesArrowContainer_ShowGreatChance()
        {
            _betButton3BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGreatChance");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesArrowContainer_ShowBestChance()
        {
            _betButton3BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowBestChance");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesArrowContainer_ShowFairChance()
        {
            _betButton3BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowFairChance");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesRibbon_ShowElement()
        {
            _betButton3BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton3BetButtonContainerBetButtonButtonModesRibbon_HideElement()
        {
            _betButton3BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "HideElement");
        }

        /// <summary>
        /// BetButton2 is slot 2; its ShowArrow action is ShowGreatChance.
        /// </summary>
        public void BetButton2BetButtonContainer_ShowWhite()
        {
            _betButton2BetButtonContainer.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton2BetButtonContainer_ShowYellow()
        {
            _betButton2BetButtonContainer.PostStateMachineEvent(
                "ShowYellow");
        }

        public void BetButton2BetButtonContainerBetButton_NoSoundHover()
        {
            _betButton2BetButtonContainerBetButton.PostStateMachineEvent("noSoundHover");
        }

        public void BetButton2BetButtonContainerBetButton_YesSoundHover()
        {
            _betButton2BetButtonContainerBetButton.PostStateMachineEvent("yesSoundHover");
        }

        public void BetButton2BetButtonContainerBetButton_Up()
        {
            _betButton2BetButtonContainerBetButton.PostStateMachineEvent("up");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModes_ShowWhite()
        {
            _betButton2BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModes_ShowYellow()
        {
            _betButton2BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowYellow");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesLock_ShowElement()
        {
            _betButton2BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesLock_HideElement()
        {
            _betButton2BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "HideElement");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement()
        {
            _betButton2BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement()
        {
            _betButton2BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "HideElement");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesArrowContainer_ShowEmpty()
        {
            _betButton2BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowEmpty");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesArrowContainer_ShowGoodChance()
        {
            _betButton2BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGoodChance");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesArrowContainer_ShowGreatChance()
        {
            _betButton2BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGreatChance");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesArrowContainer_ShowBestChance()
        {
            _betButton2BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowBestChance");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesArrowContainer_ShowFairChance()
        {
            _betButton2BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowFairChance");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesRibbon_ShowElement()
        {
            _betButton2BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton2BetButtonContainerBetButtonButtonModesRibbon_HideElement()
        {
            _betButton2BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "HideElement");
        }

        /// <summary>
        /// BetButton1 is slot 3 and shows the highest bet; its ShowArrow action is ShowBestChance.
        /// </summary>
        public void BetButton1BetButtonContainer_ShowWhite()
        {
            _betButton1BetButtonContainer.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton1BetButtonContainer_ShowYellow()
        {
            _betButton1BetButtonContainer.PostStateMachineEvent(
                "ShowYellow");
        }

        public void BetButton1BetButtonContainerBetButton_NoSoundHover()
        {
            _betButton1BetButtonContainerBetButton.PostStateMachineEvent("noSoundHover");
        }

        public void BetButton1BetButtonContainerBetButton_YesSoundHover()
        {
            _betButton1BetButtonContainerBetButton.PostStateMachineEvent("yesSoundHover");
        }

        public void BetButton1BetButtonContainerBetButton_Up()
        {
            _betButton1BetButtonContainerBetButton.PostStateMachineEvent("up");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModes_ShowWhite()
        {
            _betButton1BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowWhite");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModes_ShowYellow()
        {
            _betButton1BetButtonContainerBetButtonButtonModes.PostStateMachineEvent(
                "ShowYellow");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesLock_ShowElement()
        {
            _betButton1BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesLock_HideElement()
        {
            _betButton1BetButtonContainerBetButtonButtonModesLock.PostStateMachineEvent(
                "HideElement");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesButtonTooltip_ShowElement()
        {
            _betButton1BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesButtonTooltip_HideElement()
        {
            _betButton1BetButtonContainerBetButtonButtonModesButtonTooltip.PostStateMachineEvent(
                "HideElement");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesArrowContainer_ShowEmpty()
        {
            _betButton1BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowEmpty");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesArrowContainer_ShowGoodChance()
        {
            _betButton1BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGoodChance");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesArrowContainer_ShowGreatChance()
        {
            _betButton1BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowGreatChance");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesArrowContainer_ShowBestChance()
        {
            _betButton1BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowBestChance");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesArrowContainer_ShowFairChance()
        {
            _betButton1BetButtonContainerBetButtonButtonModesArrowContainer.PostStateMachineEvent(
                "ShowFairChance");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesRibbon_ShowElement()
        {
            _betButton1BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "ShowElement");
        }

        public void BetButton1BetButtonContainerBetButtonButtonModesRibbon_HideElement()
        {
            _betButton1BetButtonContainerBetButtonButtonModesRibbon.PostStateMachineEvent(
                "HideElement");
        }

        /// <summary>
        /// Resolves every node field by id. Parents are resolved before their children because each
        /// nested lookup is called on the parent node. That is also why one id, such as TextModes
        /// or BetButton, can appear under several parents and still resolve to a different node
        /// each time.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Top-level nodes are searched from the scene object itself.
            _higher =
                _sceneObject.FindById<MultilineBitmapTextNode>("higher");
            _gameContainer =
                _sceneObject.FindById<ControlNode>(
                    "GameContainer");
            _firstBox =
                _sceneObject.FindById<ControlNode>(
                    "FirstBox");
            _secondBox =
                _sceneObject.FindById<ControlNode>(
                    "SecondBox");
            _thirdBox =
                _sceneObject.FindById<ControlNode>(
                    "ThirdBox");
            _prizePool1 =
                _sceneObject.FindById<ControlNode>(
                    "PrizePool1");
            _prizePool2 =
                _sceneObject.FindById<ControlNode>(
                    "PrizePool2");
            _prizePool3 =
                _sceneObject.FindById<ControlNode>(
                    "PrizePool3");
            _betButton4 =
                _sceneObject.FindById<ControlNode>(
                    "BetButton4");
            _betButton3 =
                _sceneObject.FindById<ControlNode>(
                    "BetButton3");
            _betButton2 =
                _sceneObject.FindById<ControlNode>(
                    "BetButton2");
            _betButton1 =
                _sceneObject.FindById<ControlNode>(
                    "BetButton1");
            // TextModes is looked up under each box separately, since the three boxes share the
            // id.
            _firstBoxTextModes =
                _firstBox.FindById<ControlNode>(
                    "TextModes");
            _secondBoxTextModes =
                _secondBox.FindById<ControlNode>(
                    "TextModes");
            _thirdBoxTextModes =
                _thirdBox.FindById<ControlNode>(
                    "TextModes");
            _prizePool1PrizePoolBronzeTxt =
                _prizePool1.FindById<BitmapTextNode>(
                    "PrizePoolBronzeTxt");
            _prizePool2PrizePoolBronzeTxt =
                _prizePool2.FindById<BitmapTextNode>(
                    "PrizePoolBronzeTxt");
            _prizePool3PrizePoolBronzeTxt =
                _prizePool3.FindById<BitmapTextNode>(
                    "PrizePoolBronzeTxt");
            _prizePool1PrizePoolGoldTxt =
                _prizePool1.FindById<BitmapTextNode>(
                    "PrizePoolGoldTxt");
            _prizePool2PrizePoolGoldTxt =
                _prizePool2.FindById<BitmapTextNode>(
                    "PrizePoolGoldTxt");
            _prizePool3PrizePoolGoldTxt =
                _prizePool3.FindById<BitmapTextNode>(
                    "PrizePoolGoldTxt");
            _prizePool1PrizePoolSilverTxt =
                _prizePool1.FindById<BitmapTextNode>(
                    "PrizePoolSilverTxt");
            _prizePool2PrizePoolSilverTxt =
                _prizePool2.FindById<BitmapTextNode>(
                    "PrizePoolSilverTxt");
            _prizePool3PrizePoolSilverTxt =
                _prizePool3.FindById<BitmapTextNode>(
                    "PrizePoolSilverTxt");
            // Each bet slot's container is found under its own BetButtonN node.
            _betButton4BetButtonContainer =
                _betButton4.FindById<ControlNode>(
                    "BetButtonContainer");
            _betButton3BetButtonContainer =
                _betButton3.FindById<ControlNode>(
                    "BetButtonContainer");
            _betButton2BetButtonContainer =
                _betButton2.FindById<ControlNode>(
                    "BetButtonContainer");
            _betButton1BetButtonContainer =
                _betButton1.FindById<ControlNode>(
                    "BetButtonContainer");
            _firstBoxTextModesMinorTxt =
                _firstBoxTextModes.FindById<BitmapTextNode>(
                    "MinorTxt");
            _secondBoxTextModesMinorTxt =
                _secondBoxTextModes.FindById<BitmapTextNode>(
                    "MinorTxt");
            _thirdBoxTextModesMinorTxt =
                _thirdBoxTextModes.FindById<BitmapTextNode>(
                    "MinorTxt");
            // The ButtonNode whose Clicked event WithData subscribes to sits two levels down:
            // BetButtonN, then BetButtonContainer, then BetButton.
            _betButton4BetButtonContainerBetButton =
                _betButton4BetButtonContainer.FindById<ButtonNode>(
                    "BetButton");
            _betButton3BetButtonContainerBetButton =
                _betButton3BetButtonContainer.FindById<ButtonNode>(
                    "BetButton");
            _betButton2BetButtonContainerBetButton =
                _betButton2BetButtonContainer.FindById<ButtonNode>(
                    "BetButton");
            _betButton1BetButtonContainerBetButton =
                _betButton1BetButtonContainer.FindById<ButtonNode>(
                    "BetButton");
            // ButtonModes holds the labels, lock, tooltip, arrow and ribbon of each button, so it
            // must be resolved before them.
            _betButton4BetButtonContainerBetButtonButtonModes =
                _betButton4BetButtonContainerBetButton.FindById<ControlNode>(
                    "ButtonModes");
            _betButton3BetButtonContainerBetButtonButtonModes =
                _betButton3BetButtonContainerBetButton.FindById<ControlNode>(
                    "ButtonModes");
            _betButton2BetButtonContainerBetButtonButtonModes =
                _betButton2BetButtonContainerBetButton.FindById<ControlNode>(
                    "ButtonModes");
            _betButton1BetButtonContainerBetButtonButtonModes =
                _betButton1BetButtonContainerBetButton.FindById<ControlNode>(
                    "ButtonModes");
            // The black name label gets the same text as BtnName through BetButton.SetName.
            _betButton4BetButtonContainerBetButtonButtonModesBtnNameBlack =
                _betButton4BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnNameBlack");
            _betButton3BetButtonContainerBetButtonButtonModesBtnNameBlack =
                _betButton3BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnNameBlack");
            _betButton2BetButtonContainerBetButtonButtonModesBtnNameBlack =
                _betButton2BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnNameBlack");
            _betButton1BetButtonContainerBetButtonButtonModesBtnNameBlack =
                _betButton1BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnNameBlack");
            _betButton4BetButtonContainerBetButtonButtonModesLock =
                _betButton4BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Lock");
            _betButton3BetButtonContainerBetButtonButtonModesLock =
                _betButton3BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Lock");
            _betButton2BetButtonContainerBetButtonButtonModesLock =
                _betButton2BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Lock");
            _betButton1BetButtonContainerBetButtonButtonModesLock =
                _betButton1BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Lock");
            _betButton4BetButtonContainerBetButtonButtonModesButtonTooltip =
                _betButton4BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ButtonTooltip");
            _betButton3BetButtonContainerBetButtonButtonModesButtonTooltip =
                _betButton3BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ButtonTooltip");
            _betButton2BetButtonContainerBetButtonButtonModesButtonTooltip =
                _betButton2BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ButtonTooltip");
            _betButton1BetButtonContainerBetButtonButtonModesButtonTooltip =
                _betButton1BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ButtonTooltip");
            _betButton4BetButtonContainerBetButtonButtonModesArrowContainer =
                _betButton4BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ArrowContainer");
            _betButton3BetButtonContainerBetButtonButtonModesArrowContainer =
                _betButton3BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ArrowContainer");
            _betButton2BetButtonContainerBetButtonButtonModesArrowContainer =
                _betButton2BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ArrowContainer");
            _betButton1BetButtonContainerBetButtonButtonModesArrowContainer =
                _betButton1BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "ArrowContainer");
            _betButton4BetButtonContainerBetButtonButtonModesBtnName =
                _betButton4BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnName");
            _betButton3BetButtonContainerBetButtonButtonModesBtnName =
                _betButton3BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnName");
            _betButton2BetButtonContainerBetButtonButtonModesBtnName =
                _betButton2BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnName");
            _betButton1BetButtonContainerBetButtonButtonModesBtnName =
                _betButton1BetButtonContainerBetButtonButtonModes.FindById<BitmapTextNode>(
                    "BtnName");
            _betButton4BetButtonContainerBetButtonButtonModesRibbon =
                _betButton4BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Ribbon");
            _betButton3BetButtonContainerBetButtonButtonModesRibbon =
                _betButton3BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Ribbon");
            _betButton2BetButtonContainerBetButtonButtonModesRibbon =
                _betButton2BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Ribbon");
            _betButton1BetButtonContainerBetButtonButtonModesRibbon =
                _betButton1BetButtonContainerBetButtonButtonModes.FindById<ControlNode>(
                    "Ribbon");
            // Tooltip texts are found under each button's tooltip node.
            _betButton4BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt =
                _betButton4BetButtonContainerBetButtonButtonModesButtonTooltip.FindById<BitmapTextNode>(
                    "TooltipTxt");
            _betButton3BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt =
                _betButton3BetButtonContainerBetButtonButtonModesButtonTooltip.FindById<BitmapTextNode>(
                    "TooltipTxt");
            _betButton2BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt =
                _betButton2BetButtonContainerBetButtonButtonModesButtonTooltip.FindById<BitmapTextNode>(
                    "TooltipTxt");
            _betButton1BetButtonContainerBetButtonButtonModesButtonTooltipTooltipTxt =
                _betButton1BetButtonContainerBetButtonButtonModesButtonTooltip.FindById<BitmapTextNode>(
                    "TooltipTxt");
            // The base call comes last, after every field here is set.
            base.InitializeComponents();
        }
    }
}
