/*
 * Binds one store box slot in the scene, found by its art index, to a purchase type and the button
 * parameters for that type. UpdateState picks the matching ButtonParams, then posts the box state
 * and price and hooks the touch handler once. A touch release starts a purchase when the params
 * are Active, or reports missing coins when they are Inactive. Coming-soon boxes hide their buy
 * button and use prefixed state names. Only the decreased-price box also switches its view between
 * animated and static art.
 */
using System;
using System.Linq;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.SlotoHeroes;

namespace BRITEVEX.InGameStore.View.SlotoHeroesStore
{
    public class SlotoHeroesStorePurchaseBoxButton : IPurchaseButton
    {
        private ButtonParams _buttonParams;
        private readonly ControlNode _boxNode;
        private readonly ControlNode _boxView;
        private readonly BitmapTextNode _priceText;
        private readonly WidgetNode _buyButtonNode;
        private readonly SlotoHeroesStorePurchaseTypeEnum _purchaseType;

        public event Action OnNotEnoughCoins = () => { };
        public event Action<int> OnPurchaseStart = b => { };

        public string BoxType { get; }

        public SlotoHeroesStorePurchaseBoxButton(ContainerNode scene, int artId, SlotoHeroesStorePurchaseTypeEnum purchaseType, IStoreModel storeModel, string boxType)
        {
            _purchaseType = purchaseType;
            // For example, art id 1 looks up "item_1", and inside it "box_1_view".
            var boxId = string.Format(SlotoHeroesStoreConstants.BoxIdFormat, artId);
            _boxNode = scene.BfSearch<ControlNode>(boxId);
            BoxType = boxType;
            _buyButtonNode = _boxNode.BfSearch<WidgetNode>(SlotoHeroesStoreConstants.BuyButtonId);
            _boxView = _boxNode.BfSearch<ControlNode>(string.Format(SlotoHeroesStoreConstants.BoxViewIdFormat, artId));
            // The box type string is posted as the view's state event; coming-soon slots pass
            // "box_coming_soon".
            _boxView.PostStateMachineEvent(BoxType);
            _priceText = _boxNode.BfSearch<BitmapTextNode>(SlotoHeroesStoreConstants.BoxPriceTextId);

            // The initial state is set before the buy button is hidden for coming-soon boxes.
            // Those boxes still get a touch handler, but nobody can reach it while the button is
            // hidden.
            UpdateState(storeModel.ButtonsParams, false);

            if (_buyButtonNode != null)
                _buyButtonNode.Hidden = purchaseType == SlotoHeroesStorePurchaseTypeEnum.ComingSoonBox;
        }

        public void UpdateState(System.Collections.Generic.List<ButtonParams> storeModelButtonsParams, bool nextPurchase)
        {
            // Picks the first params entry whose PurchaseType equals this button's enum value.
            _buttonParams = storeModelButtonsParams.FirstOrDefault(b => b.PurchaseType == (int) _purchaseType);
            StartIdleAnimation(nextPurchase);
            SetPrice();

            if (_buyButtonNode != null)
            {
                // Removing before adding keeps exactly one handler, however many times UpdateState
                // runs.
                _buyButtonNode.TouchEvent -= OnClick;
                _buyButtonNode.TouchEvent += OnClick;
            }
        }

        private void OnClick(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            // Only the release of a touch counts. Hide, Disabled and other states do nothing.
            if (touchEvent is UpEvent)
            {
                if (_buttonParams.State == ButtonStateEnum.Active)
                {
                    // The pressed animation is posted before the purchase event is raised.
                    _buyButtonNode.PostStateMachineEvent(SlotoHeroesStoreConstants.BuyButtonDownState);
                    OnPurchaseStart(_buttonParams.PurchaseType);
                }
                else if (_buttonParams.State == ButtonStateEnum.Inactive)
                {
                    OnNotEnoughCoins();
                }
            }
        }

        private void SetPrice()
        {
            _priceText.ChangeText(_buttonParams.Cost);
        }

        public int GetPurchaseType()
        {
            return _buttonParams.PurchaseType;
        }

        private void StartIdleAnimation(bool nextPurchase)
        {
            // For example, an Active coming-soon box posts "box_coming_soon_up"; an Active normal
            // box posts "up".
            var stateName = GetBoxStateNameWithComingSoon(_buttonParams.State, nextPurchase);
            _boxNode.PostStateMachineEvent(stateName);
            SwitchBoxViewState(stateName);
        }

        private string GetBoxStateNameWithComingSoon(ButtonStateEnum buttonParamsState, bool nextPurchase)
        {
            var stateName = GetBoxStateName(buttonParamsState, nextPurchase);
            if (_purchaseType != SlotoHeroesStorePurchaseTypeEnum.ComingSoonBox)
                return stateName;
            return SlotoHeroesStoreConstants.ComingSoonPrefix + stateName;
        }

        private static string GetBoxStateName(ButtonStateEnum buttonParamsState, bool nextPurchase)
        {
            // Active, Inactive and unknown states all show the idle "up" state. Disabled shows the
            // opened "down" state and Hide shows "hidden".
            switch (buttonParamsState)
            {
                case ButtonStateEnum.Active:
                    return SlotoHeroesStoreConstants.BoxIdleState;
                case ButtonStateEnum.Hide:
                    return SlotoHeroesStoreConstants.BoxHideState;
                case ButtonStateEnum.Inactive:
                    return SlotoHeroesStoreConstants.BoxIdleState;
                case ButtonStateEnum.Disabled:
                    return SlotoHeroesStoreConstants.BoxOpenState;
                default:
                    return SlotoHeroesStoreConstants.BoxIdleState;
            }
        }

        private void SwitchBoxViewState(string state)
        {
            // Only the decreased-price box has the silver lion art. "down" starts its animation,
            // "up" shows it static, and "hidden" leaves the view as it is.
            if (_purchaseType != SlotoHeroesStorePurchaseTypeEnum.DecreasedPriceBox)
                return;

            switch (state)
            {
                case SlotoHeroesStoreConstants.BoxOpenState:
                    _boxView.PostStateMachineEvent(SlotoHeroesStoreConstants.BoxViewSilverLionAnimState);
                    break;
                case SlotoHeroesStoreConstants.BoxIdleState:
                    _boxView.PostStateMachineEvent(SlotoHeroesStoreConstants.BoxViewSilverLionStaticState);
                    break;
                default:
                    break;
            }
        }

        public BRITEVEX.InGameStore.Model.ButtonParams GetButtonParams()
        {
            return _buttonParams;
        }
    }
}
