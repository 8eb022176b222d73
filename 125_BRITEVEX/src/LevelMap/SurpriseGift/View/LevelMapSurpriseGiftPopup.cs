/*
 * Drives the surprise-gift popup scene, which has two reward slots. After InitializeComponents has
 * looked up the scene nodes by id, the constructor wraps the left and right reward nodes in
 * LevelMapSurpriseGiftItem objects, exposed as MainReward and SecondReward. It also routes the
 * collect button click and the scene's "startAnimation" event to CollectClicked and
 * RewardsDisplayed. Show, OpenSingleGift and OpenTwoGifts post named events to the popup node's
 * state machine, and ClosePopup ends the popup without a result value. Timer texts come from
 * plural-form templates stored in the scene and are chosen by a day or hour count.
 */
using System;
using Monosyne.MVC;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Ext;
using SF.Common.UI;
using BRITEVEX.LevelMap.SurpriseGift.Contract;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.LevelMap.SurpriseGift.View
{
    [SceneResource("LevelMap/Popups/NewFeature/sceneSurpriseGift@.object")]
    public class LevelMapSurpriseGiftPopup : PopupV3<Unit>, ILevelMapSurpriseGiftView
    {
        /// <summary>
        /// Used only by TicksToTimerText to resolve the plural timer templates; it is assigned at
        /// the start of the constructor body.
        /// </summary>
        private readonly IPluralTextResolver _textResolver;

        #region ILevelMapSurpriseGiftView

        /// <summary>
        /// Left and right slot wrappers built once in the constructor; because they are readonly,
        /// every MainReward and SecondReward access returns the same object.
        /// </summary>
        private readonly ILevelMapRewardCustomizable _mainReward;
        private readonly ILevelMapRewardCustomizable _secondReward;

        /// <summary>
        /// Initialized with empty lambdas, so each event can be raised without a null check.
        /// </summary>
        public event Action CollectClicked = () => { };
        public event Action RewardsDisplayed = () => { };
        public event Action Disposing = () => { };
        

        public ILevelMapRewardCustomizable MainReward => _mainReward;
        public ILevelMapRewardCustomizable SecondReward => _secondReward;

        /// <summary>
        /// Hand out the coinsContainer and gemsIndicatorObject scene nodes under interface names;
        /// both are null until InitializeComponents has assigned them.
        /// </summary>
        public ContainerNode CoinsIndicationPlaceholder => _coinsContainer;
        public ContainerNode GemsIndicationPlaceholder => _gemsIndicatorObject;

        /// <summary>
        /// Show, OpenSingleGift and OpenTwoGifts each post one event ("show", "openSingleGift",
        /// "openGifts") to the popup node's state machine and do nothing else.
        /// </summary>
        public void Show()
        {
            SurpriseGiftPopup_Show();
        }

        public void OpenSingleGift()
        {
            SurpriseGiftPopup_OpenSingleGift();
        }

        public void OpenTwoGifts()
        {
            SurpriseGiftPopup_OpenGifts();
        }

        /// <summary>
        /// Closes with Unit.Nothing because the popup's result type is Unit, so it carries no data
        /// back.
        /// </summary>
        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        /// <summary>
        /// Disposing is raised only on explicit disposal (disposing is true), and before
        /// base.Dispose runs, so listeners react while base disposal has not yet happened.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }
            base.Dispose(disposing);
        }

        #endregion ILevelMapSurpriseGiftView

        #region Constructors

        /// <summary>
        /// Construct Object from scene object container node
        /// </summary>
        public LevelMapSurpriseGiftPopup(ContainerNode node,
            IHierarchicContentManager contentManager,
            IPluralTextResolver textResolver) : base(node, contentManager)
        {
            // The body reads node fields such as _leftReward and _btnCollectSurprise, so
            // InitializeComponents must already have filled them when it runs. _textResolver, by
            // contrast, is set only here, before anything that can call TicksToTimerText.
            _textResolver = textResolver;

            // Each slot gets its own reward node plus its coins, gems and timer text nodes.
            // TicksToTimerText is passed as a delegate, and _textResolver is already assigned
            // whenever the item calls it.
            _mainReward = new LevelMapSurpriseGiftItem(_leftReward,
                _leftRewardtxtCoins,
                _leftRewardtxtGems,
                _leftRewardtxtTimerBase,
                TicksToTimerText);
            _secondReward = new LevelMapSurpriseGiftItem(_rightReward,
                _rightRewardtxtCoins,
                _rightRewardtxtGems,
                _rightRewardtxtTimerBase,
                TicksToTimerText);

            // The handler is attached here and detached by the DisposableSource given to
            // AddOwnership, which ties the subscription to the popup's lifetime.
            _btnCollectSurprise.Clicked += OnBtnCollectSurpriseClicked;
            AddOwnership(new DisposableSource(() =>
            {
                _btnCollectSurprise.Clicked -= OnBtnCollectSurpriseClicked;
            }));
            // Raises RewardsDisplayed when the popup node's event filters receive an event named
            // "startAnimation".
            _surpriseGiftPopup.EventFilters.Add(
                new EventFilterByEventName("startAnimation", () =>
                {
                    RewardsDisplayed();
                }));
        }

        /// <summary>
        /// A named method rather than a lambda, so the same delegate can be removed again in the
        /// ownership lambda.
        /// </summary>
        private void OnBtnCollectSurpriseClicked()
        {
            CollectClicked();
        }

        /// <summary>
        /// Turns a duration in seconds into localized timer text, using hours below one full day
        /// and days from one day up. Only the whole-unit component is shown. For example, 7200
        /// gives Days 0 and Hours 2, so the hour template for 2 is formatted with "2". 5400 (1.5 h)
        /// gives Hours 1, 1800 gives Hours 0, and 90000 (1 day 1 h) gives Days 1 and the day
        /// template, dropping the extra hour.
        /// </summary>
        private string TicksToTimerText(long seconds)
        {
            var time = TimeSpan.FromSeconds(seconds);
            // Days < 1 means under 86400 seconds; in that range Hours (0 to 23) equals the whole
            // number of hours.
            if (time.Days < 1)
            {
                // The key prefix matches the txtTimer_hour_ nodes under #texts, which hold one
                // text per plural category (zero, one, two, few, many, other). Resolve receives
                // the hour count, and its result is used as the format string for that same count.
                return string.Format(_textResolver.InitFromArt(_txtTimerDictionary, "txtTimer_hour_{0}").Resolve(time.Hours), time.Hours.ToString());
            }
            // Day branch with the txtTimer_day_ texts. For example, 259200 seconds gives Days 3,
            // and the day template resolved for 3 is formatted with "3".
            return string.Format(_textResolver.InitFromArt(_txtTimerDictionary, "txtTimer_day_{0}").Resolve(time.Days), time.Days.ToString());
        }

        #endregion Constructors

        #region Design notes

        /* Nodes tree
         * ==================
        ContainerNode #sceneObject
         +---ControlNode #surpriseGiftPopup
             +---BitmapTextNode #txtYouAreClearly
             +---BitmapTextNode #txtYouJustFound
             +---BitmapTextNode #txtSurpriseGift
             +---ButtonNode #btnCollectSurprise
             |   +---ColorCorrectionNode #btnCollectSurprise
             |       +---BitmapTextNode #txtUnboxIt
             +---ContainerNode #txtTimerDictionary
             |   +---BitmapTextNode #txtTimer
             |   +---ContainerNode #texts
             |       +---BitmapTextNode #txtTimer_day_zero
             |       +---BitmapTextNode #txtTimer_day_one
             |       +---BitmapTextNode #txtTimer_day_two
             |       +---BitmapTextNode #txtTimer_day_few
             |       +---BitmapTextNode #txtTimer_day_many
             |       +---BitmapTextNode #txtTimer_day_other
             |       +---BitmapTextNode #txtTimer_hour_zero
             |       +---BitmapTextNode #txtTimer_hour_one
             |       +---BitmapTextNode #txtTimer_hour_two
             |       +---BitmapTextNode #txtTimer_hour_few
             |       +---BitmapTextNode #txtTimer_hour_many
             |       +---BitmapTextNode #txtTimer_hour_other
             +---ControlNode #leftReward
             |   +---BitmapTextNode #txtGems
             |   +---BitmapTextNode #txtCoins
             |   +---BitmapTextNode #txtTimerBase
             +---ControlNode #rightReward
             |   +---BitmapTextNode #txtGems
             |   +---BitmapTextNode #txtCoins
             |   +---BitmapTextNode #txtTimerBase
             +---ContainerNode #gemsIndicatorObject
             +---ContainerNode #coinsContainer
        */

        #region Test API

        public ControlNode _surpriseGiftPopup;
        /// <summary>
        /// These node fields, like _surpriseGiftPopup above, are public for the test API and stay
        /// null until InitializeComponents assigns them.
        /// </summary>
        public BitmapTextNode _txtYouAreClearly;
        public BitmapTextNode _txtYouJustFound;
        public BitmapTextNode _txtSurpriseGift;
        public ButtonNode _btnCollectSurprise;
        public ContainerNode _txtTimerDictionary;
        public ControlNode _leftReward;
        public ControlNode _rightReward;
        public ContainerNode _gemsIndicatorObject;
        public ContainerNode _coinsContainer;
        /// <summary>
        /// The button's ColorCorrectionNode child, which has the same id as the button itself; the
        /// doubled name keeps the two fields apart.
        /// </summary>
        public ColorCorrectionNode _btnCollectSurprisebtnCollectSurprise;
        public BitmapTextNode _txtTimer;
        public ContainerNode _texts;
        /// <summary>
        /// Both slots have txtGems, txtCoins and txtTimerBase children with identical ids, so each
        /// field name carries its slot as a prefix.
        /// </summary>
        public BitmapTextNode _leftRewardtxtGems;
        public BitmapTextNode _rightRewardtxtGems;
        public BitmapTextNode _leftRewardtxtCoins;
        public BitmapTextNode _rightRewardtxtCoins;
        public BitmapTextNode _leftRewardtxtTimerBase;
        public BitmapTextNode _rightRewardtxtTimerBase;
        public BitmapTextNode _txtUnboxIt;
        /// <summary>
        /// One text node per plural category for days and for hours; their ids share the prefixes
        /// of the keys used in TicksToTimerText.
        /// </summary>
        public BitmapTextNode _txtTimer_day_zero;
        public BitmapTextNode _txtTimer_day_one;
        public BitmapTextNode _txtTimer_day_two;
        public BitmapTextNode _txtTimer_day_few;
        public BitmapTextNode _txtTimer_day_many;
        public BitmapTextNode _txtTimer_day_other;
        public BitmapTextNode _txtTimer_hour_zero;
        public BitmapTextNode _txtTimer_hour_one;
        public BitmapTextNode _txtTimer_hour_two;
        public BitmapTextNode _txtTimer_hour_few;
        public BitmapTextNode _txtTimer_hour_many;
        public BitmapTextNode _txtTimer_hour_other;

        #endregion Test API

        #endregion Design notes

        #region Methods

        /// <summary>
        /// Each of these posts one event to the popup node's state machine, using four event names:
        /// "default", "show", "openSingleGift" and "openGifts".
        /// </summary>
        public void SurpriseGiftPopup_Default() { _surpriseGiftPopup.PostStateMachineEvent("default"); }

        public void SurpriseGiftPopup_Show() { _surpriseGiftPopup.PostStateMachineEvent("show"); }

        public void SurpriseGiftPopup_OpenSingleGift() { _surpriseGiftPopup.PostStateMachineEvent("openSingleGift"); }

        public void SurpriseGiftPopup_OpenGifts() { _surpriseGiftPopup.PostStateMachineEvent("openGifts"); }



        /// <summary>
        /// Post hover-sound and up events to the collect button's own state machine.
        /// </summary>
        public void BtnCollectSurprise_NoSoundHover() { _btnCollectSurprise.PostStateMachineEvent("noSoundHover"); }

        public void BtnCollectSurprise_YesSoundHover() { _btnCollectSurprise.PostStateMachineEvent("yesSoundHover"); }

        public void BtnCollectSurprise_Up() { _btnCollectSurprise.PostStateMachineEvent("up"); }



        /// <summary>
        /// Slot state events. Apart from "default", the names match the state ids the gift
        /// customizers pass to SetState: "coins", "gems", "starDice", "cards" and "turbo".
        /// </summary>
        public void LeftReward_Default() { _leftReward.PostStateMachineEvent("default"); }

        public void LeftReward_Coins() { _leftReward.PostStateMachineEvent("coins"); }

        public void LeftReward_Gems() { _leftReward.PostStateMachineEvent("gems"); }

        public void LeftReward_StarDice() { _leftReward.PostStateMachineEvent("starDice"); }

        public void LeftReward_Cards() { _leftReward.PostStateMachineEvent("cards"); }

        public void LeftReward_Turbo() { _leftReward.PostStateMachineEvent("turbo"); }



        /// <summary>
        /// Same event names as the left slot, posted to the right reward node.
        /// </summary>
        public void RightReward_Default() { _rightReward.PostStateMachineEvent("default"); }

        public void RightReward_Coins() { _rightReward.PostStateMachineEvent("coins"); }

        public void RightReward_Gems() { _rightReward.PostStateMachineEvent("gems"); }

        public void RightReward_StarDice() { _rightReward.PostStateMachineEvent("starDice"); }

        public void RightReward_Cards() { _rightReward.PostStateMachineEvent("cards"); }

        public void RightReward_Turbo() { _rightReward.PostStateMachineEvent("turbo"); }

        /// <summary>
        /// Looks up nodes in tree order, each from its parent, so every parent field is set before
        /// its children are searched: _texts before the timer nodes, and the inner button node
        /// before _txtUnboxIt. Searching within each parent is what separates the two slots'
        /// identical txtGems, txtCoins and txtTimerBase ids.
        /// </summary>
        protected override void InitializeComponents()
        {
            _surpriseGiftPopup = _sceneObject.FindById<ControlNode>("surpriseGiftPopup");
            _txtYouAreClearly = _surpriseGiftPopup.FindById<BitmapTextNode>("txtYouAreClearly");
            _txtYouJustFound = _surpriseGiftPopup.FindById<BitmapTextNode>("txtYouJustFound");
            _txtSurpriseGift = _surpriseGiftPopup.FindById<BitmapTextNode>("txtSurpriseGift");
            _btnCollectSurprise = _surpriseGiftPopup.FindById<ButtonNode>("btnCollectSurprise");
            _txtTimerDictionary = _surpriseGiftPopup.FindById<ContainerNode>("txtTimerDictionary");
            _leftReward = _surpriseGiftPopup.FindById<ControlNode>("leftReward");
            _rightReward = _surpriseGiftPopup.FindById<ControlNode>("rightReward");
            _gemsIndicatorObject = _surpriseGiftPopup.FindById<ContainerNode>("gemsIndicatorObject");
            _coinsContainer = _surpriseGiftPopup.FindById<ContainerNode>("coinsContainer");
            // Searched from the button node because this child has the same id as the button.
            _btnCollectSurprisebtnCollectSurprise = _btnCollectSurprise.FindById<ColorCorrectionNode>("btnCollectSurprise");
            _texts = _txtTimerDictionary.FindById<ContainerNode>("texts");
            _txtTimer = _txtTimerDictionary.FindById<BitmapTextNode>("txtTimer");
            _leftRewardtxtGems = _leftReward.FindById<BitmapTextNode>("txtGems");
            _rightRewardtxtGems = _rightReward.FindById<BitmapTextNode>("txtGems");
            _leftRewardtxtCoins = _leftReward.FindById<BitmapTextNode>("txtCoins");
            _rightRewardtxtCoins = _rightReward.FindById<BitmapTextNode>("txtCoins");
            _leftRewardtxtTimerBase = _leftReward.FindById<BitmapTextNode>("txtTimerBase");
            _rightRewardtxtTimerBase = _rightReward.FindById<BitmapTextNode>("txtTimerBase");
            _txtUnboxIt = _btnCollectSurprisebtnCollectSurprise.FindById<BitmapTextNode>("txtUnboxIt");
            _txtTimer_day_zero = _texts.FindById<BitmapTextNode>("txtTimer_day_zero");
            _txtTimer_day_one = _texts.FindById<BitmapTextNode>("txtTimer_day_one");
            _txtTimer_day_two = _texts.FindById<BitmapTextNode>("txtTimer_day_two");
            _txtTimer_day_few = _texts.FindById<BitmapTextNode>("txtTimer_day_few");
            _txtTimer_day_many = _texts.FindById<BitmapTextNode>("txtTimer_day_many");
            _txtTimer_day_other = _texts.FindById<BitmapTextNode>("txtTimer_day_other");
            _txtTimer_hour_zero = _texts.FindById<BitmapTextNode>("txtTimer_hour_zero");
            _txtTimer_hour_one = _texts.FindById<BitmapTextNode>("txtTimer_hour_one");
            _txtTimer_hour_two = _texts.FindById<BitmapTextNode>("txtTimer_hour_two");
            _txtTimer_hour_few = _texts.FindById<BitmapTextNode>("txtTimer_hour_few");
            _txtTimer_hour_many = _texts.FindById<BitmapTextNode>("txtTimer_hour_many");
            _txtTimer_hour_other = _texts.FindById<BitmapTextNode>("txtTimer_hour_other");

            // Called last, after every node field has been assigned.
            base.InitializeComponents();
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Each property reads back the displayed text of one plural timer node through
        /// TextHelpers.GetVisualText.
        /// </summary>
        public string TxtTimerDayZeroText => TextHelpers.GetVisualText(_txtTimer_day_zero);
        public string TxtTimerDayOneText => TextHelpers.GetVisualText(_txtTimer_day_one);
        public string TxtTimerDayTwoText => TextHelpers.GetVisualText(_txtTimer_day_two);
        public string TxtTimerDayFewText => TextHelpers.GetVisualText(_txtTimer_day_few);
        public string TxtTimerDayManyText => TextHelpers.GetVisualText(_txtTimer_day_many);
        public string TxtTimerDayOtherText => TextHelpers.GetVisualText(_txtTimer_day_other);
        public string TxtTimerHourZeroText => TextHelpers.GetVisualText(_txtTimer_hour_zero);
        public string TxtTimerHourOneText => TextHelpers.GetVisualText(_txtTimer_hour_one);
        public string TxtTimerHourTwoText => TextHelpers.GetVisualText(_txtTimer_hour_two);
        public string TxtTimerHourFewText => TextHelpers.GetVisualText(_txtTimer_hour_few);
        public string TxtTimerHourManyText => TextHelpers.GetVisualText(_txtTimer_hour_many);
        public string TxtTimerHourOtherText => TextHelpers.GetVisualText(_txtTimer_hour_other);
        #endregion Properties
    }
}
