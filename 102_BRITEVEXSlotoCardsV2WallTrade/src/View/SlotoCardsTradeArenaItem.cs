/*
 * Renders one card set in the trade popup as a title plus up to three rows of four card slots. The
 * slots come from the item provider at construction; the first twelve are placed into rows and
 * shifted sideways by their column, and any further ones are disposed. SetData writes the set
 * name, fills slots from the card ids, hides rows whose first slot is empty, then recomputes the
 * item height from the visible rows and reports it. Slot taps are forwarded as OnCardSelected, and
 * SelectedCardUpdated pushes the user's choice to every slot.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using BRITEVEX.SlotoCardsV2.WallTrade.Model;
using BRITEVEX.SlotoCardsV2.WallTrade.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Content;
using global::Linq.Extras;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.WallTrade.View
{
  [SceneResource("Wall/TradeArenaPopups/sceneSetItem.object")]
  public class SlotoCardsTradeArenaItem : ScrollItemResizableNode, IDataView<SlotoCardsWallAskSetModel>
  {
    private const int CardsPerRow = 4;
    private readonly SlotoCardsTradeArenaCardView[] _cardContainers;
    private readonly BoundsLayoutElementNode[] _cardRows;
    public BoundsLayoutElementNode _row2;
    public BoundsLayoutElementNode _row1;
    public BoundsLayoutElementNode _row0;
    public BoundsLayoutElementNode _title;
    public BitmapTextNode _setNameTxt;

    public event Action<int> OnCardSelected = b => { };

    public SlotoCardsTradeArenaItem(
    AbstractNode node,
    IHierarchicContentManager contentManager,
    ISlotoCardsTradeArenaItemProvider itemProvider)
      : base(node, contentManager)
    {
      // The array position is the row number, so slot index divided by four picks the row; the row
      // fields have to be assigned before this constructor body runs.
      _cardRows = new BoundsLayoutElementNode[3]
      {
        _row0,
        _row1,
        _row2
      };
      _cardContainers = itemProvider.Provide();
      AddCardContainersToRows();
    }

    public void SetData(SlotoCardsWallAskSetModel model, int tag)
    {
      ChangeNameOfSet(model.SetName);
      UpdateCardsView(model.CardIds);
      UpdateSize();
    }

    private void AddCardContainersToRows()
    {
      foreach (SlotoCardsTradeArenaCardView cardContainer in _cardContainers)
      {
        BoundsLayoutElementNode rowForCard = GetRowForCard(cardContainer);
        if (rowForCard == null)
        {
          cardContainer.Dispose();
        }
        else
        {
          rowForCard.AddChild(cardContainer);
          // Example: slot 6 lands in row 1 at column 2, so it moves right by twice its own width;
          // BoundingRect and the transform are shifted by the same amount.
          int offsetX = cardContainer.BoundingRect.Width * GetCardPositionInRowIndex(Array.IndexOf(_cardContainers, cardContainer));
          cardContainer.BoundingRect.X += offsetX;
          cardContainer.TransformModel.PositionX += offsetX;
          // Only slots that were placed in a row get subscribed.
          cardContainer.OnCardContainerClicked += new Action<int>(OnCardContainerSelected);
        }
      }
    }

    private BoundsLayoutElementNode GetRowForCard(SlotoCardsTradeArenaCardView cardContainer)
    {
      int cardIndex = Array.IndexOf(_cardContainers, cardContainer);
      if (cardIndex == -1)
        return null;
      // Integer division maps indexes 0 to 3 to row 0, 4 to 7 to row 1 and 8 to 11 to row 2; 12
      // and above give null.
      int index = cardIndex / CardsPerRow;
      return index >= _cardRows.Length ? null : _cardRows[index];
    }

    public void SelectedCardUpdated(int selectedCardId)
    {
      _cardContainers.Each(container => container.SelectedCardUpdated(selectedCardId));
    }

    private int GetCardPositionInRowIndex(int mainCardIndex)
    {
      // Same as index % CardsPerRow for any non-negative index; e.g. 9 gives 1.
      return mainCardIndex >= CardsPerRow ? mainCardIndex % CardsPerRow : mainCardIndex;
    }

    private void UpdateCardsView(int[] cardIds)
    {
      for (int cardIndex = 0; cardIndex < _cardContainers.Length; ++cardIndex)
      {
        SlotoCardsTradeArenaCardView cardContainer = _cardContainers[cardIndex];
        // Slots past the end of cardIds are treated as id 0, which means empty.
        int cardId = cardIds.Length > cardIndex ? cardIds[cardIndex] : 0;
        if (cardId == 0)
        {
          cardContainer.Hidden = true;
          // Only a row's first slot can hide the row. With five ids, slot 8 is empty and hides row
          // 2, while row 1 stays shown because slot 4 showed it; a later non-empty slot in a
          // hidden row shows it again.
          HideExtraRowIfNeeded(cardContainer, cardIndex);
        }
        else
        {
          // The default state posted here is replaced right away, because SetData reapplies the
          // state from the current selection.
          cardContainer.CardStates_DefaultCard();
          cardContainer.Hidden = false;
          cardContainer.SetData(cardId);
          BoundsLayoutElementNode rowForCard = GetRowForCard(cardContainer);
          if (rowForCard != null)
          {
            rowForCard.Active = true;
            rowForCard.Hidden = false;
          }
        }
      }
    }

    private void HideExtraRowIfNeeded(SlotoCardsTradeArenaCardView container, int cardIndex)
    {
      if (GetCardPositionInRowIndex(cardIndex) != 0)
        return;
      BoundsLayoutElementNode rowForCard = GetRowForCard(container);
      if (rowForCard == null)
        return;
      rowForCard.Hidden = true;
      rowForCard.Active = false;
    }

    private void UpdateSize()
    {
      // Only visible rows are counted, so rows hidden by HideExtraRowIfNeeded shrink the item, and
      // the width follows the title.
      int visibleRowsHeight = ((IEnumerable<BoundsLayoutElementNode>) _cardRows).Where(row => row.Visible).Sum(row => row.BoundingRect.Height);
      ItemSize = new global::Monosyne.Size(_title.BoundingRect.Width, _title.BoundingRect.Height + visibleRowsHeight);
      OnSizeChanged(this, ItemSize);
    }

    private void ChangeNameOfSet(string setName)
    {
      _setNameTxt.TextLineRenderer.Text = setName;
    }

    private void OnCardContainerSelected(int cardId)
    {
      OnCardSelected(cardId);
    }

    public override void Dispose()
    {
      // Every container is unsubscribed, including ones that were disposed and never subscribed;
      // removing a handler that is not attached does nothing.
      _cardContainers.Each(container => container.OnCardContainerClicked -= new Action<int>(OnCardContainerSelected));
      _sceneObject.DetachFromParent();
      base.Dispose();
    }

    protected override void InitializeComponents()
    {
      _row2 = _sceneObject.FindById<BoundsLayoutElementNode>("row2");
      _row1 = _sceneObject.FindById<BoundsLayoutElementNode>("row1");
      _row0 = _sceneObject.FindById<BoundsLayoutElementNode>("row0");
      _title = _sceneObject.FindById<BoundsLayoutElementNode>("title");
      _setNameTxt = _title.FindById<BitmapTextNode>("setNameTxt");
      base.InitializeComponents();
    }
  }
}
