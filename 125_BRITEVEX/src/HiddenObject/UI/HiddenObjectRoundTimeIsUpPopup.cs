/*
 * Runs the popup shown when a hidden-object round's timer expires. It reports how many items were
 * found and offers extra time either for gems or for a booster. The caller fills it through Setup
 * and one of the two extra-time setup methods, each of which also switches the popup's state
 * machine to the matching layout. Buy and booster taps are only relayed through OnBuyClicked and
 * OnBoosterClicked and leave the popup open. It closes with HiddenObjectMinigameResult.Finished
 * either from the close button or when the scene emits FinishTimesUpPopup, and OnDeinitialize
 * undoes the subscriptions made in OnInitialize.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.HiddenObject.Controller;

namespace BRITEVEX.HiddenObject.UI
{
    [SceneResource("HO/Popup/RoundInfoPopups/sceneRoundTimeIsUp.object", ScreenConstructor.Exclusive, SceneVersion.V3)]
    public class HiddenObjectRoundTimeIsUpPopup : PopupV3<HiddenObjectMinigameResult>
    {
        public ControlNode _timeIsUpPopup;
        public RenderTargetNode _rtTimesUpExtra;
        public ButtonNode _paymentBtn;
        public ButtonNode _closeBtn;
        public ButtonNode _boosterBtn;
        public ControlNode _itemsFoundValue;
        /// <summary>
        /// Holds every node with id rtTimesUp under the popup, not just the first one found.
        /// </summary>
        public IReadOnlyCollection<RenderTargetNode> _timeIsUpPopuprtTimesUp;
        public BitmapTextNode _payment;
        public BitmapTextNode _additionalTime;
        public BitmapTextNode _additionalTimeForBooster;
        public BitmapTextNode _boostersAmount;
        public BitmapTextNode _itemsFoundValueItemsFoundValue;
        public BitmapTextNode _noItemsFound;

        /// <summary>
        /// Both events start with an empty handler, so invoking them with no outside subscriber
        /// does nothing instead of throwing.
        /// </summary>
        public event Action OnBuyClicked = () => { };
        public event Action OnBoosterClicked = () => { };

        public HiddenObjectRoundTimeIsUpPopup(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // When the popup's scene raises the FinishTimesUpPopup event, the popup closes the
            // same way as with the close button.
            _timeIsUpPopup.EventFilters.Add(new EventFilterByEventName("FinishTimesUpPopup", ClosePopup));

            _paymentBtn.Clicked += BuyClicked;
            _boosterBtn.Clicked += BoosterClicked;
            _closeBtn.Clicked += OnCloseClick;
        }

        protected override void OnDeinitialize()
        {
            // This clears every filter on the node, not only the one added in OnInitialize.
            _timeIsUpPopup.EventFilters.Clear();

            // The same method groups are removed that were added, so these lines exactly reverse
            // the subscriptions made in OnInitialize.
            _paymentBtn.Clicked -= BuyClicked;
            _boosterBtn.Clicked -= BoosterClicked;
            _closeBtn.Clicked -= OnCloseClick;

            base.OnDeinitialize();
        }

        // The buttons raise the popup's events as they stand when tapped, with the handlers added after initializing.
        private void BuyClicked() => OnBuyClicked();

        private void BoosterClicked() => OnBoosterClicked();

        private void OnCloseClick()
        {
            ClosePopup();
        }

        /// <summary>
        /// Both close triggers end here with the Finished result, so the caller cannot tell them
        /// apart by the result.
        /// </summary>
        private void ClosePopup()
        {
            DoClose(HiddenObjectMinigameResult.Finished);
        }

        /// <summary>
        /// With foundCount above zero the counter reads found/total, e.g. Setup(3, 10) shows
        /// "3/10". Zero or a negative count switches to the no-items layout and leaves the counter
        /// text untouched.
        /// </summary>
        public void Setup(int foundCount, int totalCount)
        {
            if (foundCount > 0)
            {
                ItemsFoundValue_AnyItemsFound();
                _itemsFoundValueItemsFoundValue.TextRenderer.Text = $"{foundCount}/{totalCount}";
            }
            else
            {
                ItemsFoundValue_NoItemsFound();
            }
        }

        /// <summary>
        /// extraTime is divided by 1000 with integer division (milliseconds to whole seconds), so
        /// 30500 shows "30". cost gets a leading plus, so 50 shows "+50".
        /// </summary>
        public void SetupExtraTime(long extraTime, long cost)
        {
            TimeIsUpPopup_ExtraTimeGems();
            _additionalTime.TextRenderer.Text = $"{extraTime / 1000L}";
            _payment.TextRenderer.Text = $"+{cost}";
        }

        /// <summary>
        /// This uses the same time conversion, e.g. 15000 shows "15", and shows the booster count
        /// as it is where the gem variant shows a price.
        /// </summary>
        public void SetupExtraTimeBoosters(long extraTime, int boosters)
        {
            TimeIsUpPopup_ExtraTimeBooster();
            _additionalTimeForBooster.TextRenderer.Text = $"{extraTime / 1000L}";
            _boostersAmount.TextRenderer.Text = boosters.ToString();
        }

        /// <summary>
        /// The body is empty, so the back button does not close this popup; only the close button
        /// or the scene event can end it.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        public void TimeIsUpPopup_Default()
        {
            _timeIsUpPopup.PostStateMachineEvent("default");
        }

        public void TimeIsUpPopup_ExtraTimeGems()
        {
            _timeIsUpPopup.PostStateMachineEvent("extraTimeGems");
        }

        public void TimeIsUpPopup_ExtraTimeBooster()
        {
            _timeIsUpPopup.PostStateMachineEvent("extraTimeBooster");
        }

        public void PaymentBtn_Up()
        {
            _paymentBtn.PostStateMachineEvent("up");
        }

        public void PaymentBtn_Dis()
        {
            _paymentBtn.PostStateMachineEvent("dis");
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

        public void BoosterBtn_Up()
        {
            _boosterBtn.PostStateMachineEvent("up");
        }

        public void BoosterBtn_Dis()
        {
            _boosterBtn.PostStateMachineEvent("dis");
        }

        public void ItemsFoundValue_AnyItemsFound()
        {
            _itemsFoundValue.PostStateMachineEvent("AnyItemsFound");
        }

        public void ItemsFoundValue_NoItemsFound()
        {
            _itemsFoundValue.PostStateMachineEvent("NoItemsFound");
        }

        /// <summary>
        /// The button and counter containers are resolved before their text children, because those
        /// children are searched only inside them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _timeIsUpPopup = _sceneObject.FindById<ControlNode>("TimeIsUpPopup");
            _rtTimesUpExtra = _timeIsUpPopup.FindById<RenderTargetNode>("rtTimesUpExtra");
            _paymentBtn = _timeIsUpPopup.FindById<ButtonNode>("paymentBtn");
            _closeBtn = _timeIsUpPopup.FindById<ButtonNode>("CloseBtn");
            _boosterBtn = _timeIsUpPopup.FindById<ButtonNode>("boosterBtn");
            _itemsFoundValue = _timeIsUpPopup.FindById<ControlNode>("ItemsFoundValue");
            _timeIsUpPopuprtTimesUp = _timeIsUpPopup.FindAllById<RenderTargetNode>("rtTimesUp");
            _payment = _paymentBtn.FindById<BitmapTextNode>("payment");
            _additionalTime = _paymentBtn.FindById<BitmapTextNode>("additionalTime");
            _additionalTimeForBooster = _boosterBtn.FindById<BitmapTextNode>("additionalTimeForBooster");
            _boostersAmount = _boosterBtn.FindById<BitmapTextNode>("boostersAmount");
            _itemsFoundValueItemsFoundValue = _itemsFoundValue.FindById<BitmapTextNode>("ItemsFoundValue");
            _noItemsFound = _itemsFoundValue.FindById<BitmapTextNode>("noItemsFound");
            base.InitializeComponents();
        }
    }
}
