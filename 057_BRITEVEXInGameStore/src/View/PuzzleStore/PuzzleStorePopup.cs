/*
 * Runs the puzzle store popup: three purchase boxes, a coin balance, a gems offer tooltip and the
 * reveal of bought loot box items. InitWithData stores the model and finds the scene nodes. OnShow
 * then rebuilds the box buttons, plays the show animation, and either runs PurchaseRestoringAction
 * or subscribes the buttons. A box click unsubscribes every box until NextPurchase subscribes them
 * again. Bought content comes in through SetLootBoxContent and is revealed by FinishBuying, which
 * either plays the completion timer and closes or shows the continue button.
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
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using SF.Common.UI;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.PuzzleStore;
using BRITEVEX.InGameStore.View.LootBox;
using BRITEVEX.Payments.API.Model;
using XLog;

namespace BRITEVEX.InGameStore.View.PuzzleStore
{
  /// <summary>
  /// The scene named in the attribute supplies nodes with the ids in PuzzleStoreConstants. Only the
  /// close, continue, gems offer and coin text nodes and the extra item text are null-checked
  /// before use.
  /// </summary>
  [SceneResource("StoreModule/CubsAndJoeys/game/scene@.object", ScreenConstructor.Base, SceneVersion.Ps)]
  public class PuzzleStorePopup : StorePopupBase, IPageablePopup, IGemsOfferPopup, IContinuableStorePopup
  {
    private static readonly Logger Logger = LogManager.Default.GetLogger("PuzzleStorePopup", (LogConfig) null);
    private ControlNode _popupControlNode;
    private IStoreModel _storeModel;
    /// <summary>
    /// Starts empty and is replaced with new buttons on every show, so UpdateState and NextPurchase
    /// called before the first show reach no boxes.
    /// </summary>
    private List<PuzzleStorePurchaseBoxButton> _boxes = new List<PuzzleStorePurchaseBoxButton>();
    private BitmapTextNode _secondCurrencyText;
    private ControlNode _toolTips;
    private LootBoxContentDto _lootBoxContentDto;
    private ControlNode _itemsStateMachine;
    /// <summary>
    /// Items whose views get the extra flag. Membership is tested with List.Contains, so it depends
    /// on how the item type defines equality.
    /// </summary>
    private List<LootBoxItemDto> _plusFreeSpinLootBoxItems = new List<LootBoxItemDto>();
    /// <summary>
    /// When set, this runs after the show animation instead of subscribing the boxes.
    /// </summary>
    public Action PurchaseRestoringAction;
    private ButtonNode _continueButton;
    /// <summary>
    /// The pending answer to the current gems offer: true for yes, and false for no or when a newer
    /// offer replaces it.
    /// </summary>
    private TaskCompletionSource<bool> _gemsOfferTask;
    private ButtonNode _gemsOfferYesButton;
    private ButtonNode _gemsOfferNoButton;
    private MultilineBitmapTextNode _gemsOfferPrice;
    private ButtonNode _closeButton;
    private ControlNode _completeTimer;
    /// <summary>
    /// Set by the Closed handler and cleared on show. OnPageCompleted reads it after the timer so
    /// that it does not close a popup that was already closed during the wait.
    /// </summary>
    private bool _isClosed;
    /// <summary>
    /// Gives a page its 1-based display number. _pageServerIds below gives the 0-based page id that
    /// is passed to item views.
    /// </summary>
    private string[] _availablePageServerIds;
    private string[] _pageServerIds;
    private MultilineBitmapTextNode _extraItemText;

    /// <summary>
    /// Starts with an empty handler so it can be invoked without a null check.
    /// </summary>
    public event Action OnContinue = () => {};

    public PuzzleStorePopup(ContainerNode node, IHierarchicContentManager contentManager)
      : base(node, contentManager)
    {
      Closed+=args =>
      {
        _isClosed = true;
      };
    }

    public override void Log(string logText)
    {
      PuzzleStorePopup.Logger.Log(LogLevel.Info, LogCategory.Machine, logText, (Exception) null);
    }

    public override void LogChannel(string logText, string channelId)
    {
      this.Log(logText);
    }

    /// <summary>
    /// Reads the balance from the model stored in InitWithData, not from the argument.
    /// </summary>
    public override void UpdateBalanceChange(IStoreModel storeModel)
    {
      this.SetSecondCurrencyBalance(this._storeModel.GetBalance(CurrencyId.Coin2));
    }

    /// <summary>
    /// Re-reads each box's params from the given model with nextPurchase false, so active boxes go
    /// back to the plain idle state.
    /// </summary>
    public override void UpdateState(IStoreModel storeModel, bool onlyButtonsState = false)
    {
      foreach (var puzzleStorePurchaseBoxButton in this._boxes)
        puzzleStorePurchaseBoxButton.UpdateState(storeModel.ButtonsParams, false);
    }

    /// <summary>
    /// Does nothing until SetLootBoxContent has stored content. The stored content is kept, so each
    /// call opens the same content again.
    /// </summary>
    public override void FinishBuying(int purchaseType)
    {
      if (_lootBoxContentDto == null)
        return;
      OpenLootBox(_lootBoxContentDto, _plusFreeSpinLootBoxItems);
      ShowExtraItemPageName(_lootBoxContentDto);
    }

    /// <summary>
    /// Writes the display number of the first extra item's page. If the text node is missing, it
    /// stops at that item.
    /// </summary>
    private void ShowExtraItemPageName(LootBoxContentDto lootBoxContentDto)
    {
      foreach (var item in lootBoxContentDto.Contents)
      {
        if (item.IsExtra)
        {
          if (_extraItemText == null)
            break;
          var extraPageId = GetSegmentedPageName(item.CollectionSetName);
          _extraItemText.ChangeText(extraPageId);
          return;
        }
      }
    }

    private void OpenLootBox(LootBoxContentDto lootBoxContentDto, List<LootBoxItemDto> plusFreeSpinLootBoxItems)
    {
      // A completed set passes closing to OnPageCompleted, which runs without being awaited.
      // Otherwise the player moves on through the continue button.
      if (lootBoxContentDto.AdditionalInfo.CompletedSets.Length > 0)
        OnPageCompleted();
      else
        ShowContinueButton();

      var regularItems = new List<LootBoxItemDto>();
      var specialItems = new List<LootBoxItemDto>();
      foreach (var item in lootBoxContentDto.Contents)
      {
        if (item.IsExtra)
          specialItems.Add(item);
        else
          regularItems.Add(item);
      }

      // Regular items come before extras, so the loop index gives extras the last slots. With two
      // regular items and one extra, the extra gets parent number 2.
      var items = new List<LootBoxItemDto>(regularItems);
      items.AddRange(specialItems);
      // Each completed set unlocks its page only on the first new item from that set. Removing the
      // name stops a second new item of the same set from being flagged too.
      var completedItemsSets = new List<string>(lootBoxContentDto.AdditionalInfo.CompletedSets);
      for (var i = 0; i < items.Count; i++)
      {
        var itemDto = items[i];
        var unlockCompletedPage = completedItemsSets.Contains(itemDto.CollectionSetName) && itemDto.IsNew;
        if (unlockCompletedPage)
          completedItemsSets.Remove(itemDto.CollectionSetName);
        var hasExtra = plusFreeSpinLootBoxItems != null && plusFreeSpinLootBoxItems.Contains(itemDto);
        // The page id is a 0-based index into the full page list, while pageName is a 1-based
        // number from the available pages.
        var pageId = GetPageId(itemDto.CollectionSetName);
        var pageName = GetSegmentedPageName(itemDto.CollectionSetName);
        var parentNumber = i;
        var item = new LootBoxItemView(
          Scene,
          itemDto.Id,
          pageId,
          pageName,
          parentNumber,
          itemDto.IsDuplicate,
          itemDto.IsExtra,
          itemDto.IsNew,
          unlockCompletedPage,
          hasExtra,
          new PuzzleStoreLabelStateBuilder());
        item.StartAnimation();
      }

      // Three regular items and one extra give plus_extra_3, or missed_3 if that extra is missed.
      // With no extras the state is 3_items.
      var nextStoreState = GetStoreStateName(regularItems, specialItems);
      _itemsStateMachine.PostStateMachineEvent(nextStoreState);
    }

    /// <summary>
    /// Hides continue so it is not offered while the completion timer plays. When the timer ends,
    /// it closes the popup unless the popup is already closed.
    /// </summary>
    private async Task OnPageCompleted()
    {
      HideContinueButton();
      await _completeTimer.PostStateMachineEventAsync(PuzzleStoreConstants.PlayTimerState);
      if (_isClosed)
        return;
      DoClose(new Unit());
    }

    private void ShowContinueButton()
    {
      _continueButton.PostStateMachineEvent("idle");
    }

    private void HideContinueButton()
    {
      _continueButton.PostStateMachineEvent("dis");
    }

    /// <summary>
    /// One missed extra is enough to choose the missed prefix.
    /// </summary>
    private static string GetStoreStateName(List<LootBoxItemDto> normalItems, List<LootBoxItemDto> extraItems)
    {
      var hasExtra = extraItems.Count > 0;
      var complete = normalItems.Count;
      var invalid = extraItems.Any(b => b.IsMissed);
      var completeTag = hasExtra ? PuzzleStoreConstants.BoxHaveExtraStateFormat : PuzzleStoreConstants.BoxWithoutExtraStateFormat;
      var hasExtraTag = invalid ? PuzzleStoreConstants.BoxMissedExtraPrefix : PuzzleStoreConstants.BoxPlusExtraPrefix;
      return string.Format(completeTag, complete, hasExtraTag);
    }

    private int GetPageId(string itemDtoCollectionSet)
    {
      var pageName = GetPageName(itemDtoCollectionSet);
      return _pageServerIds.IndexOf(pageName);
    }

    /// <summary>
    /// Takes the text after the last underscore: set_page3 gives page3, and a name with no
    /// underscore is returned whole.
    /// </summary>
    public string GetPageName(string itemDtoCollectionSet)
    {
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
      return _boxes.OfType<IPurchaseButton>().ToList();
    }

    /// <summary>
    /// Returns the page's position in the available ids plus one, as text, so a page at index 1
    /// gives 2.
    /// </summary>
    public string GetSegmentedPageName(string itemDtoCollectionSet)
    {
      var pageName = GetPageName(itemDtoCollectionSet);
      var pageId = _availablePageServerIds.IndexOf(pageName) + 1;
      return pageId.ToString();
    }

    /// <summary>
    /// Must run before OnShow, because its async part reads _storeModel and the popup root node
    /// found here.
    /// </summary>
    public override StorePopupBase InitWithData(IStoreModel storeModel, StoreModelBuilderBase storeModelBuilderBase)
    {
      _storeModel = storeModel;
      InitComponents();
      return this;
    }

    private void InitComponents()
    {
      _popupControlNode = Scene.BfSearch<ControlNode>(PuzzleStoreConstants.PopUpRootId);
      _toolTips = Scene.BfSearch<ControlNode>(PuzzleStoreConstants.ToolTipsId);
      _completeTimer = Scene.BfSearch<ControlNode>(PuzzleStoreConstants.CompleteTimerId);
      _secondCurrencyText = Scene.BfSearch<BitmapTextNode>(PuzzleStoreConstants.CoinsTextId);
      _closeButton = Scene.BfSearch<ButtonNode>(PuzzleStoreConstants.ClosePopUpButtonId);
      if (_closeButton != null)
        HandleCloseButton(_closeButton);

      _continueButton = Scene.BfSearch<ButtonNode>(PuzzleStoreConstants.ContinuePurchaseButtonId);
      if (_continueButton != null)
      {
        // Acts only when content is loaded and no set was completed. When a set is completed, the
        // timer path closes the popup instead.
        _continueButton.Clicked += () =>
        {
          if (_lootBoxContentDto != null && _lootBoxContentDto.AdditionalInfo.CompletedSets.Length == 0)
          {
            HideContinueButton();
            OnContinue();
          }
        };
      }

      _gemsOfferYesButton = Scene.BfSearch<ButtonNode>(PuzzleStoreConstants.GemsOfferYesButtonId);
      if (_gemsOfferYesButton != null)
      {
        _gemsOfferYesButton.Clicked += OnGemsOfferYes;
        // The price text is searched for inside the yes button, not across the whole scene.
        _gemsOfferPrice = _gemsOfferYesButton.BfSearch<MultilineBitmapTextNode>(PuzzleStoreConstants.GemsOfferPriceId);
      }

      _gemsOfferNoButton = Scene.BfSearch<ButtonNode>(PuzzleStoreConstants.GemsOfferNoButtonId);
      if (_gemsOfferNoButton != null)
      {
        _gemsOfferNoButton.Clicked += OnGemsOfferNo;
      }

      _itemsStateMachine = Scene.BfSearch<ControlNode>(PuzzleStoreConstants.StoreStateMachineId);
      _extraItemText = Scene.BfSearch<MultilineBitmapTextNode>("txt_extra_item");
    }

    /// <summary>
    /// Resets the item reveal state machine and subscribes the boxes again after the click that
    /// unsubscribed them. It then refreshes them with nextPurchase true so they use the continue
    /// states.
    /// </summary>
    public void NextPurchase(IStoreModel storeModel)
    {
      _itemsStateMachine.PostStateMachineEvent(PuzzleStoreConstants.StoreHideState);
      SubscribePurchaseButtons(_boxes);
      foreach (var boxButton in _boxes)
        boxButton.UpdateState(storeModel.ButtonsParams, true);
    }

    private void OnGemsOfferYes()
    {
      CloseGemsOffer(true);
    }

    private void OnGemsOfferNo()
    {
      CloseGemsOffer(false);
    }

    /// <summary>
    /// TrySetResult lets a repeated or late click pass without an exception once the offer is
    /// answered. The close button is shown again because ShowGemsOffer hid it.
    /// </summary>
    private void CloseGemsOffer(bool needPurchaseOffer)
    {
      if (_gemsOfferTask != null)
      {
        _gemsOfferTask.TrySetResult(needPurchaseOffer);
      }
      _toolTips.PostStateMachineEvent(PuzzleStoreConstants.GemsOfferDefaultState);
      if (_closeButton != null)
      {
        _closeButton.Visible = true;
      }
    }

    private List<PuzzleStorePurchaseBoxButton> CreatePurchaseBoxButtons()
    {
      // Art ids 0 to 2 select the scene nodes item_0 to item_2 and their price texts.
      return new List<PuzzleStorePurchaseBoxButton>
      {
        new PuzzleStorePurchaseBoxButton(Scene, 0, PuzzleStorePurchaseTypeEnum.PuzzleStorePandaBox, _storeModel, PuzzleStoreConstants.Box0Type),
        new PuzzleStorePurchaseBoxButton(Scene, 1, PuzzleStorePurchaseTypeEnum.PuzzleStoreKoalaBox, _storeModel, PuzzleStoreConstants.Box1Type),
        new PuzzleStorePurchaseBoxButton(Scene, 2, PuzzleStorePurchaseTypeEnum.PuzzleStoreTigerBox, _storeModel, PuzzleStoreConstants.Box2Type)
      };
    }

    /// <summary>
    /// Adds the handlers on each call. OnPurchaseButtonClicked removes them, so no box can start
    /// another purchase until NextPurchase adds them back.
    /// </summary>
    private void SubscribePurchaseButtons(List<PuzzleStorePurchaseBoxButton> boxes)
    {
      foreach (var box in boxes)
      {
        box.OnNotEnoughCoins += ShowNotEnoughCoins;
        box.OnPurchaseStart += OnPurchaseButtonClicked;
      }
    }

    private void UnsubscribePurchaseButtons(List<PuzzleStorePurchaseBoxButton> boxes)
    {
      foreach (var box in boxes)
      {
        box.OnNotEnoughCoins -= ShowNotEnoughCoins;
        box.OnPurchaseStart -= OnPurchaseButtonClicked;
      }
    }

    protected override void OnPurchaseButtonClicked(int purchaseType)
    {
      base.OnPurchaseButtonClicked(purchaseType);
      UnsubscribePurchaseButtons(_boxes);
    }

    private void ShowNotEnoughCoins()
    {
      _toolTips.PostStateMachineEvent(PuzzleStoreConstants.NoCoinsToolTipState);
    }

    /// <summary>
    /// OnShowAsync starts without being awaited, so OnShow returns before the show animation ends.
    /// </summary>
    public override void OnShow()
    {
      base.OnShow();
      OnShowAsync();
    }

    private async Task OnShowAsync()
    {
      _isClosed = false;
      SetSecondCurrencyBalance(_storeModel.GetBalance(CurrencyId.Coin2));
      // New buttons are built on every show and read the current model's params.
      _boxes = CreatePurchaseBoxButtons();
      await _popupControlNode.PostStateMachineEventAsync(PuzzleStoreConstants.ShowStorePopUpState);
      if (PurchaseRestoringAction != null)
        PurchaseRestoringAction();
      else
        SubscribePurchaseButtons(_boxes);
    }

    /// <summary>
    /// Returns -1 when no box has the given type.
    /// </summary>
    public int GetPurchaseTypeBoxType(string boxType)
    {
      foreach (var box in _boxes)
        if (box.BoxType == boxType)
          return box.GetPurchaseType();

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

    public Task<bool> ShowGemsOffer(double price)
    {
      // An earlier offer that is still unanswered is answered with false before it is replaced.
      if (_gemsOfferTask != null && !_gemsOfferTask.Task.IsCompleted)
      {
        _gemsOfferTask.SetResult(false);
      }
      // Posting default before special_offer puts the tooltip back in its base state before the
      // offer shows.
      _toolTips.PostStateMachineEvent(PuzzleStoreConstants.GemsOfferDefaultState);
      _toolTips.PostStateMachineEvent(PuzzleStoreConstants.GemsOfferShowState);
      if (_closeButton != null)
      {
        // Hiding close also blocks the back button, which OnBackButton allows only while close is
        // visible.
        _closeButton.Visible = false;
      }
      _gemsOfferTask = new TaskCompletionSource<bool>();
      if (_gemsOfferPrice != null)
        _gemsOfferPrice.ChangeText(((int) price).ToString());

      return _gemsOfferTask.Task;
    }

    protected override void OnBackButton()
    {
      if (_closeButton.Visible)
        base.OnBackButton();
    }
  }
}
