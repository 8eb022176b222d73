/*
 * Wraps one store box node as a purchase button. It finds the box and price nodes by index.
 * UpdateState then picks this box's params from the model by purchase type, posts the matching
 * state, writes the prices and attaches the touch handler. A touch release raises OnPurchaseStart
 * for an active box or OnNotEnoughCoins for an inactive one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.PuzzleStore;

namespace BRITEVEX.InGameStore.View.PuzzleStore
{
public class PuzzleStorePurchaseBoxButton : IPurchaseButton
{
  private ButtonParams ButtonParams;
  private readonly WidgetNode BoxNode;
  private readonly BitmapTextNode PriceText;
  private readonly BitmapTextNode OldPriceText;
  private readonly int PurchaseType;
  public string BoxType { get; }
  public event Action OnNotEnoughCoins = () => {};
  public event Action<int> OnPurchaseStart = b => {};
  
  public PuzzleStorePurchaseBoxButton(ContainerNode scene, int artId, PuzzleStorePurchaseTypeEnum purchaseType, IStoreModel storeModel, string boxType)
  {
    PurchaseType = (int)purchaseType;
    var boxNode = string.Format(PuzzleStoreConstants.BoxIdFormat, artId);
    BoxNode = scene.BfSearch<WidgetNode>(boxNode);
    BoxType = boxType;
    var boxPriceText = string.Format(PuzzleStoreConstants.BoxPriceTextIdFormat, artId);
    PriceText = scene.BfSearch<BitmapTextNode>(boxPriceText);
    var boxOldPriceText = string.Format(PuzzleStoreConstants.BoxOldPriceTextIdFormat, artId);
    OldPriceText = scene.BfSearch<BitmapTextNode>(boxOldPriceText);
    // Sets the initial state, prices and touch handler as soon as the button is built.
    UpdateState(storeModel.ButtonsParams, false);
  }

  public void UpdateState(List<ButtonParams> storeModelButtonsParams, bool nextPurchase)
  {
    ButtonParams = storeModelButtonsParams.FirstOrDefault(b => b.PurchaseType == PurchaseType);
    StartIdleAnimation(nextPurchase);
    SetPrice();

    // Removing the handler before adding it keeps a single handler however many times UpdateState
    // runs.
    BoxNode.TouchEvent -= OnClick;
    BoxNode.TouchEvent += OnClick;
  }

  private void OnClick(WidgetNode node, Monosyne.Events.AbstractTouchEvent touchEvent)
  {
    // Only the release counts as a tap. Hide and Disabled boxes raise nothing.
    if(touchEvent is Monosyne.Events.UpEvent)
    {
      if(ButtonParams.State == ButtonStateEnum.Active)
      {
        OnPurchaseStart(ButtonParams.PurchaseType);
      }
      else if (ButtonParams.State == ButtonStateEnum.Inactive)
      {
        OnNotEnoughCoins();
      }
    }
  }

  private void SetPrice()
  {
    PriceText.ChangeText(ButtonParams.Cost);
    // The old price is written only when its node exists and the params report a discount.
    if (OldPriceText != null && ButtonParams.HaveDiscount())
    {
      OldPriceText.ChangeText(ButtonParams.OldCost);
    }
  }

  public int GetPurchaseType()
  {
    return ButtonParams.PurchaseType;
  }

  private void StartIdleAnimation(bool nextPurchase)
  {
    var boxStateName = GetBoxStateName(ButtonParams.State, nextPurchase);
    BoxNode.PostStateMachineEvent(boxStateName);
  }

  /// <summary>
  /// An active box with nextPurchase and a discount gives up_continue_discount, and Disabled gives
  /// down. A state not listed here keeps default{0}.
  /// </summary>
  private string GetBoxStateName(ButtonStateEnum buttonParamsState, bool nextPurchase)
  {
    var state = PuzzleStoreConstants.BoxDefaultState;
    switch(buttonParamsState)
    {
    case ButtonStateEnum.Active:
      state = nextPurchase ?
        PuzzleStoreConstants.BoxIdleContinueState :
        PuzzleStoreConstants.BoxIdleState;
      break;
    case ButtonStateEnum.Hide:
      state = PuzzleStoreConstants.BoxHideState;
      break;
    case ButtonStateEnum.Inactive:
                state = nextPurchase ?
                    PuzzleStoreConstants.BoxDefaultContinueState :
                    PuzzleStoreConstants.BoxDefaultState;
      break;
    case ButtonStateEnum.Disabled:
      state = PuzzleStoreConstants.BoxOpenState;
      break;
    }
    var discount = ButtonParams.HaveDiscount() ? "_discount" : string.Empty;
    return string.Format(state, discount);
  }

  public ButtonParams GetButtonParams()
  {
    return ButtonParams;
  }
}
}
