/*
 * Drives the loot box store popup: up to three purchase boxes, the currency balance, a gems-offer
 * tooltip and the display of an opened box. InitWithData looks up the scene nodes and wires the
 * close, continue and gems buttons. OnShow then builds the box buttons, plays the show animation,
 * and either runs PurchaseRestoringAction or subscribes to the boxes. A box click unsubscribes
 * every box until NextPurchase subscribes them again. SetLootBoxContent stores the result and
 * FinishBuying lays it out as item views. A completed page plays a timer and closes the popup;
 * otherwise the continue button raises OnContinue. The page id arrays must be set before
 * FinishBuying, because the item page lookups index into them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core;
using Linq.Extras;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Monosyne.MVC;
using SF.Common.UI;
using SF.Common.Logging;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.SlotoHeroes;
using BRITEVEX.InGameStore.View.LootBox;
using BRITEVEX.Payments.API.Model;
using LogLevel = XLog.LogLevel;
using LogManager = XLog.LogManager;
using Logger = XLog.Logger;
using PaymentPageTemplate.API.Model.Benefits;

namespace BRITEVEX.InGameStore.View.SlotoHeroesStore
{
    [SceneResource("StoreModule/SlotoHeroesStore/game/scene@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
    public class SlotoHeroesStorePopup : StorePopupBase, IPageablePopup, IGemsOfferPopup, IContinuableStorePopup
    {
        /// <summary>
        /// Both events start with empty handlers, so they can be invoked without a null check.
        /// </summary>
        public event Action OnContinue = () => { };
        public event Action OnPopupShowed = () => { };

        private ControlNode _popupControlNode;
        private IStoreModel _storeModel;
        private BitmapTextNode _secondCurrencyText;
        private ControlNode _toolTips;
        private List<IPurchaseButton> _boxes = new List<IPurchaseButton>();
        private LootBoxContentDto _lootBoxContentDto;
        private List<LootBoxItemDto> _plusFreeSpinLootBoxItems = new List<LootBoxItemDto>();
        private ControlNode _itemsStateMachine;
        /// <summary>
        /// When set at show time, this action runs instead of subscribing to the purchase boxes, so
        /// whatever it does is responsible for enabling purchases.
        /// </summary>
        public Action PurchaseRestoringAction;
        private ButtonNode _continueButton;
        /// <summary>
        /// Pending result of the gems offer. Yes or No completes it, and a new ShowGemsOffer call
        /// completes an unfinished one with false.
        /// </summary>
        private TaskCompletionSource<bool> _gemsOfferTask;
        private ButtonNode _gemsOfferYesButton;
        private ButtonNode _gemsOfferNoButton;
        private MultilineBitmapTextNode _gemsOfferPrice;
        private ButtonNode _closeButton;
        private ControlNode _closeParentButton;
        private ControlNode _completeTimer;
        /// <summary>
        /// Set by the Closed handler and cleared in OnShowAsync. It stops the page-complete timer
        /// from closing a popup that is already closed.
        /// </summary>
        private bool _isClosed;
        private string[] _availablePageServerIds;
        private string[] _pageServerIds;
        private List<LootBoxItemView> _lootboxItemViews;

        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotoHeroesStorePopup));

        public SlotoHeroesStorePopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Marks the popup closed, whatever the close result, so OnPageCompleted can check it
            // after its await.
            Closed += result =>
                {
                    _isClosed = true;
                };
            _lootboxItemViews = new List<LootBoxItemView>();
        }

        public override void Log(string logText)
        {
            Logger.Log(LogLevel.Info, LogCategory.Machine, logText);
        }

        public override void LogChannel(string logText, string channelId)
        {
            // Forwards to Log; the channel id is not used.
            Log(logText);
        }

        public override void UpdateBalanceChange(IStoreModel storeModel)
        {
            // Shows the LilSuperWood balance read from the model stored by InitWithData.
            SetSecondCurrencyBalance(_storeModel.GetBalance(CurrencyId.LilSuperWood));
        }

        public override void UpdateState(IStoreModel storeModel, bool onlyButtonsState = false)
        {
            // Each box picks its own entry from ButtonsParams by purchase type and reposts its box
            // state and price.
            foreach (var box in _boxes)
                box.UpdateState(storeModel.ButtonsParams, false);
        }

        public override void FinishBuying(int purchaseType)
        {
            // FinishBuying does nothing until SetLootBoxContent has stored a result.
            if (_lootBoxContentDto == null)
                return;

            OpenLootBox(_lootBoxContentDto, _plusFreeSpinLootBoxItems);
        }

        private void OpenLootBox(LootBoxContentDto lootBoxContentDto, List<LootBoxItemDto> plusFreeSpinLootBoxItems)
        {
            // Any completed set sends the popup down the timed auto-close path; otherwise the
            // continue button is shown. OnPageCompleted is not awaited, so the items below are
            // laid out while the timer runs.
            if (lootBoxContentDto.AdditionalInfo.CompletedSets.Length != 0)
            {
                OnPageCompleted();
            }
            else
            {
                ShowContinueButton();
            }

            // Contents are split and rejoined with normal items first and extras last. For
            // example, [extra, a, b] becomes a, b, extra with art ids 0, 1, 2.
            var itemDtos = new List<LootBoxItemDto>();
            var extraDtos = new List<LootBoxItemDto>();
            for (int i = 0; i < lootBoxContentDto.Contents.Length; i++)
            {
                var itemDto = lootBoxContentDto.Contents[i];
                if (itemDto.IsExtra)
                    extraDtos.Add(itemDto);
                else
                    itemDtos.Add(itemDto);
            }

            _lootboxItemViews = new List<LootBoxItemView>();

            var itemDtosList = new List<LootBoxItemDto>(itemDtos);
            itemDtosList.AddRange(extraDtos);
            // This is a working copy. Each set name is removed once a new item of that set claims
            // it, so only one item per completed set gets the completed label. A set listed twice
            // lets two items claim it.
            var completedSetsList = new List<string>(lootBoxContentDto.AdditionalInfo.CompletedSets);
            for (int j = 0; j < itemDtosList.Count; j++)
            {
                var itemDto = itemDtosList[j];
                var isCompleteSet = completedSetsList.Contains(itemDto.CollectionSetName) && itemDto.IsNew;
                if (isCompleteSet)
                    completedSetsList.Remove(itemDto.CollectionSetName);

                // A null free-spin list means no item gets the duplicate-meter label. Membership
                // uses the item's equality via List.Contains.
                var isPlusFreeSpin = plusFreeSpinLootBoxItems != null && plusFreeSpinLootBoxItems.Contains(itemDto);
                // GetPageId gives -1 when the page name is not in _pageServerIds.
                // GetSegmentedPageName gives the one-based position in _availablePageServerIds.
                var pageId = GetPageId(itemDto.CollectionSetName);
                var pageName = GetSegmentedPageName(itemDto.CollectionSetName);
                var artId = j;
                var lootBoxItemView = new LootBoxItemView(Scene, itemDto.Id, pageId, pageName, artId, itemDto.IsDuplicate,
                    itemDto.IsExtra, itemDto.IsNew, isCompleteSet, isPlusFreeSpin, new SlotoHeroesStoreLabelStateBuilder());

                _lootboxItemViews.Add(lootBoxItemView);
                lootBoxItemView.StartAnimation();
            }

            // Picks the items layout state from the counts, for example "plus_extra_3" or
            // "4_items", and posts it to the store state machine.
            var stateName = GetStoreStateName(itemDtos, extraDtos);
            _itemsStateMachine.PostStateMachineEvent(stateName);
        }

        private async Task OnPageCompleted()
        {
            // The continue button is hidden because a completed page closes the popup by itself
            // once the timer animation finishes.
            HideContinueButton();
            await _completeTimer.PostStateMachineEventAsync(SlotoHeroesStoreConstants.PlayTimerState);
            // The player may have closed the popup during the timer, so DoClose runs only if it is
            // still open.
            if (!_isClosed)
                DoClose(default(Unit));
        }

        private void ShowContinueButton()
        {
            // "btn_show" is a literal event name rather than a constant; hiding uses
            // HideStorePopUpState.
            _continueButton.PostStateMachineEvent("btn_show");
        }

        private void HideContinueButton()
        {
            _continueButton.PostStateMachineEvent(SlotoHeroesStoreConstants.HideStorePopUpState);
        }

        private static string GetStoreStateName(List<LootBoxItemDto> normalItems, List<LootBoxItemDto> extraItems)
        {
            // The extra part is chosen only if at least one extra is missed. It is ignored by the
            // format when there are no extras, because BoxWithoutExtraStateFormat has no {1}.
            var haveExtra = extraItems.Count > 0;
            var normalItemsCount = normalItems.Count;
            var isMissedExtra = extraItems.Any(b => b.IsMissed);
            var format = haveExtra
                ? SlotoHeroesStoreConstants.BoxHaveExtraStateFormat
                : SlotoHeroesStoreConstants.BoxWithoutExtraStateFormat;
            var extraPart = isMissedExtra
                ? SlotoHeroesStoreConstants.BoxMissedExtraPrefix
                : SlotoHeroesStoreConstants.BoxPlusExtraPrefix;
            return string.Format(format, normalItemsCount, extraPart);
        }

        private int GetPageId(string itemDtoCollectionSet)
        {
            var pageName = GetPageName(itemDtoCollectionSet);
            // Zero-based index of the page name, or -1 when absent.
            return Array.IndexOf(_pageServerIds, pageName);
        }

        public string GetPageName(string itemDtoCollectionSet)
        {
            // The page name is the last '_' segment of the set name, so "set_hero_3" gives "3"; a
            // name with no underscore is returned whole.
            return itemDtoCollectionSet.Split('_').Last();
        }

        public void SetPageServerIds(string[] serverIds)
        {
            _pageServerIds = serverIds;
        }

        public void SetAvailablePageServerIds(string[] serverIds)
        {
            _availablePageServerIds = serverIds;
        }

        public List<IPurchaseButton> GetBoxes()
        {
            // Returns a copy, so callers cannot change the popup's own box list.
            return new List<IPurchaseButton>(_boxes);
        }

        public string GetSegmentedPageName(string itemDtoCollectionSet)
        {
            var pageName = GetPageName(itemDtoCollectionSet);
            // One-based position as a string; a page not in the available list gives "0".
            return (Array.IndexOf(_availablePageServerIds, pageName) + 1).ToString();
        }

        public override StorePopupBase InitWithData(IStoreModel storeModel, StoreModelBuilderBase storeModelBuilderBase)
        {
            _storeModel = storeModel;
            InitComponents();
            return this;
        }

        private void InitComponents()
        {
            _popupControlNode = Scene.BfSearch<ControlNode>(SlotoHeroesStoreConstants.PopUpRootId);
            _toolTips = Scene.BfSearch<ControlNode>(SlotoHeroesStoreConstants.ToolTipsId);
            _completeTimer = Scene.BfSearch<ControlNode>(SlotoHeroesStoreConstants.CompleteTimerId);
            _secondCurrencyText = Scene.BfSearch<BitmapTextNode>(SlotoHeroesStoreConstants.CoinsTextId);

            _closeButton = Scene.BfSearch<ButtonNode>(SlotoHeroesStoreConstants.ClosePopUpButtonId);
            _closeParentButton = Scene.BfSearch<ControlNode>(SlotoHeroesStoreConstants.ClosePopUpParentButtonId);
            // The close button is optional. HandleStoreCloseButton ties its handler removal to the
            // popup's ownership.
            if (_closeButton != null)
                HandleStoreCloseButton(_closeButton);

            _continueButton = Scene.BfSearch<ButtonNode>(SlotoHeroesStoreConstants.ContinuePurchaseButtonId);
            if (_continueButton != null)
            {
                _continueButton.Clicked += () =>
                    {
                        // The continue button fires only on the branch where OpenLootBox showed
                        // it, that is, when the opened box completed no set.
                        if (_lootBoxContentDto != null && _lootBoxContentDto.AdditionalInfo.CompletedSets.Length == 0)
                            OnContinue.Invoke();
                    };
            }

            _gemsOfferYesButton = Scene.BfSearch<ButtonNode>(SlotoHeroesStoreConstants.GemsOfferYesButtonId);
            if (_gemsOfferYesButton != null)
            {
                _gemsOfferYesButton.Clicked += OnGemsOfferYes;
                // The price text is looked up inside the Yes button, not the whole scene.
                _gemsOfferPrice = _gemsOfferYesButton.BfSearch<MultilineBitmapTextNode>(SlotoHeroesStoreConstants.GemsOfferPriceId);
            }
            _gemsOfferNoButton = Scene.BfSearch<ButtonNode>(SlotoHeroesStoreConstants.GemsOfferNoButtonId);
            if (_gemsOfferNoButton != null)
            {
                _gemsOfferNoButton.Clicked += OnGemsOfferNo;
            }

            _itemsStateMachine = Scene.BfSearch<ControlNode>(SlotoHeroesStoreConstants.StoreStateMachineId);
        }

        /// <summary>
        /// Must follow a purchase click, which unsubscribed the boxes; otherwise the handlers below
        /// are attached a second time and fire twice.
        /// </summary>
        public void NextPurchase(IStoreModel storeModel)
        {
            _itemsStateMachine.PostStateMachineEvent(SlotoHeroesStoreConstants.StoreHideState);
            SubscribePurchaseButtons(_boxes);
            foreach (var box in _boxes)
                box.UpdateState(storeModel.ButtonsParams, true);
            // Restores the close button that HideBackButton moved to its close state and hid.
            _closeParentButton.PostStateMachineEvent(SlotoHeroesStoreConstants.ClosePopUpParentButtonDefaultState);
            _closeButton.Visible = true;

            // Resets the item views made by the last OpenLootBox so the next box opens on a clean
            // layout.
            ResetLootBoxItems();
        }

        private void ResetLootBoxItems()
        {
            foreach (var lootBoxItemView in _lootboxItemViews)
                lootBoxItemView.ResetLootBoxItem();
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
            // Completes the awaiting caller with the player's choice, then hides the tooltip and
            // gives back the close button hidden by ShowGemsOffer.
            if (_gemsOfferTask != null)
                _gemsOfferTask.SetResult(needPurchaseOffer);
            _toolTips.PostStateMachineEvent(SlotoHeroesStoreConstants.GemsOfferDefaultState);
            if (_closeButton != null)
                _closeButton.Visible = true;
        }

        private List<IPurchaseButton> CreatePurchaseBoxButtons()
        {
            var purchaseBoxButtons = new List<IPurchaseButton>();
            for (var i = 0; i < _storeModel.Offers.Count; i++)
            {
                var offer = _storeModel.Offers[i];
                // Offers whose BundleItemSkuId is not 211 are logged and skipped. A valid offer's
                // art id is its index in Offers.
                if (offer.BundleItemSkuId != (SF.Common.Model.SkuId) 211)
                {
                    Logger.Error(LogCategory.Feature | LogCategory.Init, "Incorrect offer.");
                    continue;
                }
                var boxType = offer.GetBenefitModel<PaymentPageTemplateBenefitCreateLootboxModel>().BoxType;
                var purchaseType = SlotoHeroesStoreConfigConstants.GetPurchaseType(boxType);
                var artId = i;
                var boxButton = new SlotoHeroesStorePurchaseBoxButton(Scene, artId, purchaseType, _storeModel, boxType);
                purchaseBoxButtons.Add(boxButton);
            }

            // The store always shows three slots, so empty ones are padded with coming-soon
            // buttons. For example, one valid offer adds coming-soon buttons at art ids 1 and 2.
            for (var i = purchaseBoxButtons.Count; i < 3; i++)
            {
                var artId = i;
                var comingSoonButton = new SlotoHeroesStorePurchaseBoxButton(Scene, artId, SlotoHeroesStorePurchaseTypeEnum.ComingSoonBox, _storeModel, SlotoHeroesStoreConstants.BoxComingSoonState);
                purchaseBoxButtons.Add(comingSoonButton);
            }

            return purchaseBoxButtons;
        }

        private void SubscribePurchaseButtons(List<IPurchaseButton> boxes)
        {
            foreach (var button in boxes)
            {
                button.OnNotEnoughCoins += ShowNotEnoughCoins;
                button.OnPurchaseStart += OnPurchaseButtonClicked;
            }
        }

        private void UnsubscribePurchaseButtons(List<IPurchaseButton> boxes)
        {
            foreach (var button in boxes)
            {
                button.OnNotEnoughCoins -= ShowNotEnoughCoins;
                button.OnPurchaseStart -= OnPurchaseButtonClicked;
            }
        }

        /// <summary>
        /// After the base handling starts the purchase, every box is unsubscribed, so no second
        /// purchase or no-coins tooltip can start until NextPurchase.
        /// </summary>
        protected override void OnPurchaseButtonClicked(int purchaseType)
        {
            base.OnPurchaseButtonClicked(purchaseType);

            UnsubscribePurchaseButtons(_boxes);
        }

        private void ShowNotEnoughCoins()
        {
            _toolTips.PostStateMachineEvent(SlotoHeroesStoreConstants.NoCoinsToolTipState);
        }

        public override void OnShow()
        {
            base.OnShow();
            OnShowAsync();
        }

        private async Task OnShowAsync()
        {
            // Clears the flag so a reopened popup can be closed again by the page timer.
            _isClosed = false;
            SetSecondCurrencyBalance(_storeModel.GetBalance(CurrencyId.LilSuperWood));
            // The box buttons are rebuilt on every show from the current offers.
            _boxes = CreatePurchaseBoxButtons();
            // Input is enabled only after the show animation finishes; OnPopupShowed is raised
            // last.
            await _popupControlNode.PostStateMachineEventAsync(SlotoHeroesStoreConstants.ShowStorePopUpState);
            if (PurchaseRestoringAction != null)
            {
                PurchaseRestoringAction();
            }
            else
            {
                SubscribePurchaseButtons(_boxes);
            }
            OnPopupShowed();
        }

        public int GetPurchaseTypeBoxType(string boxType)
        {
            foreach (var box in _boxes)
            {
                if (box.BoxType != boxType)
                    continue;
                // Returns the purchase type of the first box with a matching type string, or -1
                // below when none matches.
                return box.GetPurchaseType();
            }
            return -1;
        }

        public void SetSecondCurrencyBalance(double secondCurrencyBalance)
        {
            if (_secondCurrencyText != null)
                _secondCurrencyText.ChangeText(secondCurrencyBalance);
        }

        public void SetLootBoxContent(LootBoxContentDto lootBoxContentDto, List<LootBoxItemDto> plusFreeSpinLootBoxItems)
        {
            _lootBoxContentDto = lootBoxContentDto;
            _plusFreeSpinLootBoxItems = plusFreeSpinLootBoxItems;
        }

        /// <summary>
        /// The button is hidden only after its parent's close animation ends. OnBackButton ignores
        /// back presses while it is hidden.
        /// </summary>
        public async void HideBackButton()
        {
            if (_closeButton != null)
            {
                await _closeParentButton.PostStateMachineEventAsync(SlotoHeroesStoreConstants.ClosePopUpParentButtonCloseState);
                _closeButton.Visible = false;
            }
        }

        public Task<bool> ShowGemsOffer(double price)
        {
            // A previous offer still pending is resolved as declined, so its awaiter does not
            // hang.
            if (_gemsOfferTask != null && !_gemsOfferTask.Task.IsCompleted)
                _gemsOfferTask.SetResult(false);

            // Posting the default state before the show state restarts the offer tooltip, even if
            // it was already showing.
            _toolTips.PostStateMachineEvent(SlotoHeroesStoreConstants.GemsOfferDefaultState);
            _toolTips.PostStateMachineEvent(SlotoHeroesStoreConstants.GemsOfferShowState);

            if (_closeButton != null)
                _closeButton.Visible = false;

            _gemsOfferTask = new TaskCompletionSource<bool>();
            if (_gemsOfferPrice != null)
            {
                // The price is cut to an integer, so 12.9 shows as "12".
                _gemsOfferPrice.ChangeText(((int) price).ToString());
            }

            return _gemsOfferTask.Task;
        }

        protected override void OnBackButton()
        {
            // Back is ignored while the close button is hidden, for example during a gems offer or
            // after HideBackButton.
            if (_closeButton.Visible)
                base.OnBackButton();
        }

        private void HandleStoreCloseButton(ButtonNode button)
        {
            AddOwnership(new DisposableSource(() =>
            {
                button.Clicked -= HandleStoreClose;
            }));
            button.Clicked += HandleStoreClose;
        }

        private async void HandleStoreClose()
        {
            // Plays the hide animation first, then goes through the same close-button check as the
            // device back button.
            await _popupControlNode.PostStateMachineEventAsync(SlotoHeroesStoreConstants.HideStorePopUpState);
            OnBackButton();
        }
    }
}
