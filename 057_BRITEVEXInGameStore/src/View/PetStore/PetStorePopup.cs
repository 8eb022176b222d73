/*
 * Runs the Happy Paws pet store popup: three purchase boxes, the extra-currency balance, a
 * gems-offer tooltip, and the loot-box reveal after a purchase. InitWithData stores the model and
 * binds scene nodes. OnShow builds the boxes, plays "show", then either runs
 * PurchaseRestoringAction or subscribes to the box events. Clicking a box unsubscribes every box
 * until NextPurchase subscribes them again. SetLootBoxContent must come before FinishBuying, and
 * both page-id arrays must be set before a box opens, because item page ids and names are looked
 * up in them. ShowGemsOffer returns a task that the yes and no buttons complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.PetStore;
using BRITEVEX.InGameStore.View.LootBox;
using BRITEVEX.Payments.API.Model;
using XLog;
using SF.Common.Logging;
using Linq.Extras;

namespace BRITEVEX.InGameStore.View.PetStore
{
    [SceneResource("StoreModule/HappyPawsStore/game/scene@.object", ScreenConstructor.Attach, SceneVersion.V3)]
    public class PetStorePopup : StorePopupBase, IPageablePopup, IGemsOfferPopup
    {
        private ControlNode _popupControlNode;
        private IStoreModel _storeModel;
        private BitmapTextNode _secondCurrencyText;
        private ControlNode _toolTips;
        private LootBoxContentDto _lootBoxContentDto;
        private ControlNode _itemsStateMachine;
        /// <summary>
        /// Replaced by SetLootBoxContent, possibly with null, which OpenLootBox allows for.
        /// </summary>
        private List<LootBoxItemDto> _plusFreeSpinLootBoxItems = new List<LootBoxItemDto>();
        public Action PurchaseRestoringAction;
        public event Action OnContinue = () => { };

        private ButtonNode _continueButton;
        /// <summary>
        /// Holds the pending answer to the gems offer; CloseGemsOffer completes it, and a new
        /// ShowGemsOffer first settles an unfinished one with false.
        /// </summary>
        private TaskCompletionSource<bool> _gemsOfferTask;
        private ButtonNode _gemsOfferYesButton;
        private ButtonNode _gemsOfferNoButton;
        private MultilineBitmapTextNode _gemsOfferPrice;
        private ButtonNode _closeButton;
        private static readonly Logger Logger = LogManager.Default.GetLogger("PetStorePopup");
        private ControlNode _completeTimer;
        /// <summary>
        /// Set by the Closed handler and cleared in OnShowAsync, so OnPageCompleted does not close
        /// the popup again if it was already closed while the timer played.
        /// </summary>
        private bool _isClosed;

        private string[] _availablePageServerIds;
        private string[] _pageServerIds;
        private List<PurchaseBoxButton> _boxes = new List<PurchaseBoxButton>();

        public PetStorePopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            Closed += result =>
            {
                _isClosed = true;
            };
        }

        public override void Log(string logText)
        {
            Logger.Log(LogLevel.Info, LogCategory.Machine, logText);
        }

        public override void LogChannel(string logText, string channelId)
        {
            Log(logText);
        }

        public override void UpdateBalanceChange(IStoreModel storeModel)
        {
            // Reads the balance from the model stored by InitWithData, not from the parameter.
            var secondCurrencyBalance = _storeModel.GetBalance(CurrencyId.Extra);
            SetSecondCurrencyBalance(secondCurrencyBalance);
        }

        public override void UpdateState(IStoreModel storeModel, bool onlyButtonsState = false)
        {
            foreach (var button in _boxes)
            {
                // Passing false selects the first-view idle states ("up" or "default") rather than
                // the "_continue" ones.
                button.UpdateState(storeModel.ButtonsParams, false);
            }
        }

        public override void FinishBuying(int purchaseType)
        {
            // Does nothing until SetLootBoxContent has supplied content.
            if (_lootBoxContentDto == null)
            {
                return;
            }

            OpenLootBox(_lootBoxContentDto, _plusFreeSpinLootBoxItems);
        }

        private void OpenLootBox(LootBoxContentDto lootBoxContentDto, List<LootBoxItemDto> plusFreeSpinLootBoxItems)
        {
            // OnPageCompleted is started without being awaited: it hides the continue button and
            // closes the popup after the timer animation. With no completed set, the continue
            // button is shown instead.
            if (lootBoxContentDto.AdditionalInfo.CompletedSets.Length > 0)
            {
                OnPageCompleted();
            }
            else
            {
                ShowContinueButton();
            }

            var normalItems = new List<LootBoxItemDto>();
            var extraItems = new List<LootBoxItemDto>();
            foreach (var item in lootBoxContentDto.Contents)
            {
                if (item.IsExtra)
                {
                    extraItems.Add(item);
                }
                else
                {
                    normalItems.Add(item);
                }
            }

            // Normal items take the first slots and extras follow; with 3 normal and 2 extra
            // items, the extras use slots 3 and 4.
            var itemsInView = new List<LootBoxItemDto>(normalItems);
            itemsInView.AddRange(extraItems);

            // Working on a copy and removing each matched set means only the first new item of a
            // completed set gets the complete-page label. For CompletedSets ["s_a"] and two new
            // items of "s_a", only the first is marked.
            var comletedSetsWithExtra = new List<string>(lootBoxContentDto.AdditionalInfo.CompletedSets);
            for (var i = 0; i < itemsInView.Count; i++)
            {
                var item = itemsInView[i];
                var isCompletePage = comletedSetsWithExtra.Contains(item.CollectionSetName) && item.IsNew;
                if (isCompletePage)
                {
                    comletedSetsWithExtra.Remove(item.CollectionSetName);
                }

                // Uses List.Contains, which compares items with the DTO's Equals.
                var plusFreeSpin = plusFreeSpinLootBoxItems != null && plusFreeSpinLootBoxItems.Contains(item);

                var pageId = GetPageId(item.CollectionSetName);
                var pageName = GetSegmentedPageName(item.CollectionSetName);
                // The slot index, not the item id, picks the pin, items and identifiers nodes.
                var id = i;
                // Each view is animated as soon as it is built and is not kept.
                var lootBoxItem = new LootBoxItemView(Scene, item.Id, pageId, pageName, id, item.IsDuplicate, item.IsExtra, item.IsNew, isCompletePage, plusFreeSpin, new PetStoreLabelStateBuilder());
                lootBoxItem.StartAnimation();
            }

            // The overall store state tells the scene how many normal slots to show and whether
            // extras were missed or added.
            var stateItemsName = GetStoreStateName(normalItems, extraItems);

            _itemsStateMachine.PostStateMachineEvent(stateItemsName);
        }

        private async Task OnPageCompleted()
        {            
            HideContinueButton();
            
            await _completeTimer.PostStateMachineEventAsync("play");
            if (!_isClosed)
            {
                DoClose();
            }
        }

        private void ShowContinueButton()
        {
            _continueButton.Visible = true;
        }

        private void HideContinueButton()
        {
            _continueButton.Visible = false;
        }

        /// <summary>
        /// With 3 normal items and no extras this gives "3_items". With 2 extras, none missed, it
        /// gives "plus_extra_3"; if any extra is missed, it gives "missed_3".
        /// </summary>
        private static string GetStoreStateName(List<LootBoxItemDto> normalItems, List<LootBoxItemDto> extraItems)
        {
            var hasPlusExtras = extraItems.Count > 0;
            var items = normalItems.Count;
            var hasMissed = extraItems.Any(b => b.IsMissed);
            var nameFormat = hasPlusExtras ? "{1}_{0}" : "{0}_items";
            var missedOrPlusExtras = hasMissed ? "missed" : "plus_extra";

            return string.Format(nameFormat, items, missedOrPlusExtras);
        }

        /// <summary>
        /// The page id is the zero-based position of the page name in the full list of server page
        /// ids.
        /// </summary>
        private int GetPageId(string itemDtoCollectionSet)
        {
            var pageName = GetPageName(itemDtoCollectionSet);

            return _pageServerIds.IndexOf(pageName);
        }

        public string GetPageName(string itemDtoCollectionSet)
        {
            // Takes the text after the last underscore, so "album_3" gives "3"; a name with no
            // underscore is returned whole.
            return itemDtoCollectionSet.Split('_').Last();
        }

        public void SetPageServerIds(string[] serverIds)
        {
            this._pageServerIds = serverIds;
        }

        public void SetAvailablePageServerIds(string[] serverIds)
        {
            this._availablePageServerIds = serverIds;
        }

        public List<IPurchaseButton> GetBoxes()
        {
            return _boxes.OfType<IPurchaseButton>().ToList();
        }

        public string GetSegmentedPageName(string itemDtoCollectionSet)
        {
            var pageName = GetPageName(itemDtoCollectionSet);

            // Unlike GetPageId, this counts from 1 within the available pages: with available
            // pages ["a","b","c"], page "b" gives "2".
            return (_availablePageServerIds.IndexOf(pageName) + 1).ToString();
        }

        public override StorePopupBase InitWithData(IStoreModel storeModel, StoreModelBuilderBase storeModelBuilderBase)
        {
            this._storeModel = storeModel;
            InitComponents();
            return this;
        }
        private void InitComponents()
        {
            // Only the close, continue and gems buttons are checked for null; the other nodes are
            // used directly, so the scene must contain them.
            _popupControlNode = Scene.BfSearch<ControlNode>("game");
            _toolTips = Scene.BfSearch<ControlNode>("pre_store");
            _completeTimer = Scene.BfSearch<ControlNode>("timer");
            _secondCurrencyText = Scene.BfSearch<BitmapTextNode>("coins_txt");
            _closeButton = Scene.BfSearch<ButtonNode>("closed_btn");
            if (_closeButton != null)
            {
                HandleCloseButton(_closeButton);
            }
            _continueButton = Scene.BfSearch<ButtonNode>("btn_backToGame");
            if (_continueButton != null)
            {
                _continueButton.Clicked += () =>
                {
                    // Continue raises OnContinue only for a box that completed no set. When a set
                    // completes, the popup closes itself after the timer instead.
                    if (_lootBoxContentDto != null && _lootBoxContentDto.AdditionalInfo.CompletedSets.Length == 0)
                        OnContinue();
                };
            }
            _gemsOfferYesButton = Scene.BfSearch<ButtonNode>("btn_yes");
            if (_gemsOfferYesButton != null)
            {
                _gemsOfferYesButton.Clicked += OnGemsOfferYes;
                _gemsOfferPrice = _gemsOfferYesButton.BfSearch<MultilineBitmapTextNode>("price_gems");
            }
            _gemsOfferNoButton = Scene.BfSearch<ButtonNode>("btn_ill_miss_out");
            if (_gemsOfferNoButton != null)
            {
                _gemsOfferNoButton.Clicked += OnGemsOfferNo;
            }
            _itemsStateMachine = Scene.BfSearch<ControlNode>("store");
        }

        /// <summary>
        /// Resets the store state, subscribes the boxes again after the purchase click removed
        /// their handlers, and passes true so active and inactive boxes use the "_continue" states.
        /// </summary>
        public void NextPurchase(IStoreModel storeModel)
        {
            _itemsStateMachine.PostStateMachineEvent("default");
            // Must follow an unsubscribe; subscribing already-subscribed boxes would add a second
            // handler for each event.
            SubscribePurchaseButtons(_boxes);
            foreach (var button in _boxes)
            {
                button.UpdateState(storeModel.ButtonsParams, true);
            }
        }

        private void OnGemsOfferYes()
        {
            CloseGemsOffer(true);
        }

        private void OnGemsOfferNo()
        {
            CloseGemsOffer(false);
        }

        private void CloseGemsOffer(bool needPurchaseOffer)
        {
            if (_gemsOfferTask != null)
            {
                _gemsOfferTask.SetResult(needPurchaseOffer);
            }

            // Hides the offer tooltip and shows the close button again, since ShowGemsOffer hid
            // it.
            _toolTips.PostStateMachineEvent("default");
            if (_closeButton != null)
            {
                _closeButton.Visible = true;
            }
        }

        private List<PurchaseBoxButton> CreatePurchaseBoxButtons()
        {
            // Art ids 0 to 2 pick the scene nodes item_N and box_price_N. The box-type string is
            // what GetPurchaseTypeBoxType matches on.
            return new List<PurchaseBoxButton>
            {
               new PurchaseBoxButton(Scene, 0,PetStorePurchaseTypeEnum.PetStoreBunnyBox, _storeModel, "happy_paws_box_bunny"),
               new PurchaseBoxButton(Scene, 1, PetStorePurchaseTypeEnum.PetStoreCatBox, _storeModel, "happy_paws_box_cat"),
               new PurchaseBoxButton(Scene, 2, PetStorePurchaseTypeEnum.PetStoreDogBox, _storeModel, "happy_paws_box_dog")
            };
        }

        private void SubscribePurchaseButtons(List<PurchaseBoxButton> boxes)
        {
            foreach (var button in boxes)
            {
                button.OnNotEnoughCoins += ShowNotEnoughCoins;
                button.OnPurchaseStart += OnPurchaseButtonClicked;
            }
        }

        private void UnsubscribePurchaseButtons(List<PurchaseBoxButton> boxes)
        {
            foreach (var button in boxes)
            {
                button.OnNotEnoughCoins -= ShowNotEnoughCoins;
                button.OnPurchaseStart -= OnPurchaseButtonClicked;
            }
        }

        /// <summary>
        /// Removing the handlers stops further taps from starting another purchase until
        /// NextPurchase subscribes them again.
        /// </summary>
        protected override void OnPurchaseButtonClicked(int purchaseType)
        {
            base.OnPurchaseButtonClicked(purchaseType);
            UnsubscribePurchaseButtons(_boxes);
        }

        private void ShowNotEnoughCoins()
        {
            _toolTips.PostStateMachineEvent("no_coins");
        }

        public override void OnShow()
        {
            base.OnShow();
            // Started without being awaited; the show animation and subscription finish later.
            OnShowAsync();
        }

        private async Task OnShowAsync()
        {
            _isClosed = false;
            var secondCurrencyBalance = _storeModel.GetBalance(CurrencyId.Extra);
            SetSecondCurrencyBalance(secondCurrencyBalance);
            // The buttons are rebuilt on each show, so _boxes always refers to the current model's
            // button state.
            _boxes = CreatePurchaseBoxButtons();

            await _popupControlNode.PostStateMachineEventAsync("show");

            // When a purchase is being restored, the box events are not subscribed here.
            if (PurchaseRestoringAction != null)
            {
                PurchaseRestoringAction();
            }
            else
            {
                SubscribePurchaseButtons(_boxes);
            }
        }

        /// <summary>
        /// Matches on the box-type string and returns -1 when no box has that type.
        /// </summary>
        public int GetPurchaseTypeBoxType(string boxType)
        {
            foreach (var box in _boxes)
            {
                if (box.BoxType == boxType)
                {
                    return box.GetPurchaseType();
                }
            }
            return -1;
        }

        public void SetSecondCurrencyBalance(double secondCurrencyBalance)
        {
            if (_secondCurrencyText != null)
            {
                _secondCurrencyText.ChangeText(secondCurrencyBalance);
            }
        }

        public void SetLootBoxContent(LootBoxContentDto lootBoxContentDto, List<LootBoxItemDto> plusFreeSpinLootBoxItems)
        {
            _lootBoxContentDto = lootBoxContentDto;
            _plusFreeSpinLootBoxItems = plusFreeSpinLootBoxItems;
        }

        public Task<bool> ShowGemsOffer(double price)
        {
            // A new offer settles any unanswered earlier one as declined before replacing it.
            if (_gemsOfferTask != null && !_gemsOfferTask.Task.IsCompleted)
            {
                _gemsOfferTask.SetResult(false);
            }

            // Posting "default" first resets the tooltip, so "special_offer" plays from its start
            // state.
            _toolTips.PostStateMachineEvent("default");
            _toolTips.PostStateMachineEvent("special_offer");
            if (_closeButton != null)
            {
                _closeButton.Visible = false;
            }
            _gemsOfferTask = new TaskCompletionSource<bool>();

            if (_gemsOfferPrice != null)
            {
                // The cast truncates, so a price of 12.9 is shown as "12".
                var price2 = (int)price;
                _gemsOfferPrice.ChangeText(price2.ToString());
            }

            return _gemsOfferTask.Task;
        }

        protected override void OnBackButton()
        {
            // While the close button is hidden, during the gems offer, the back button is ignored.
            if (_closeButton.Visible)
            {
                base.OnBackButton();
            }
        }
    }

    /// <summary>
    /// Binds one box widget. It reads the ButtonParams matching its purchase type, sets the idle
    /// state and price, and on a touch release raises either a purchase or a not-enough-coins
    /// event.
    /// </summary>
    public class PurchaseBoxButton : IPurchaseButton
    {
        public string BoxType { get; }
        private ButtonParams _buttonParams;
        private readonly WidgetNode _boxNode;
        private readonly BitmapTextNode _priceText;

        public event Action OnNotEnoughCoins = () => { };

        public event Action<int> OnPurchaseStart = purchaseType => { };

        private int _purchaseType;

        public PurchaseBoxButton(
            ContainerNode scene,
            int artId,
            PetStorePurchaseTypeEnum purchaseType,
            IStoreModel storeModel,
            string boxType)
        {
            _purchaseType = (int)purchaseType;

            var itemId = string.Format("item_{0}", artId);
            _boxNode = scene.BfSearch<WidgetNode>(itemId);

            BoxType = boxType;

            var priceId = string.Format("box_price_{0}", artId);
            _priceText = scene.BfSearch<BitmapTextNode>(priceId);

            UpdateState(storeModel.ButtonsParams, false);
        }

        public void UpdateState(List<ButtonParams> storeModelButtonsParams, bool nextPurchase)
        {
            // Looks the params up again on each call, so a later model update changes both the
            // state and the price.
            _buttonParams = storeModelButtonsParams.FirstOrDefault(b => b.PurchaseType == _purchaseType);
            StartIdleAnimation(nextPurchase);
            SetPrice();
            // Removing before adding keeps exactly one OnClick handler from this button on the
            // node, however often UpdateState runs.
            _boxNode.TouchEvent -= OnClick;
            _boxNode.TouchEvent += OnClick;
        }

        private void OnClick(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            // Only the touch release acts. Active starts a purchase, Inactive reports too few
            // coins, and Hide or Disabled does nothing.
            if (touchEvent is UpEvent)
            {
                if (_buttonParams.State == ButtonStateEnum.Active)
                {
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
            var stateName = GetBoxStateName(_buttonParams.State, nextPurchase);
            _boxNode.PostStateMachineEvent(stateName);
        }

        /// <summary>
        /// Active maps to "up" or "up_continue" and Inactive to "default" or "default_continue".
        /// Hide maps to "hide" and Disabled to "down"; any other state falls back to "default".
        /// </summary>
        private static string GetBoxStateName(ButtonStateEnum buttonParamsState, bool nextPurchase)
        {
            switch (buttonParamsState)
            {
                case ButtonStateEnum.Active:
                    {
                        if (!nextPurchase)
                        {
                            return "up";
                        }

                        return "up_continue";
                    }

                case ButtonStateEnum.Hide:
                    return "hide";

                case ButtonStateEnum.Inactive:
                    {
                        if (!nextPurchase)
                        {
                            return "default";
                        }

                        return "default_continue";
                    }

                case ButtonStateEnum.Disabled:
                    return "down";

                default:
                    return "default";
            }
        }

        public ButtonParams GetButtonParams()
        {
            return _buttonParams;
        }
    }
}
