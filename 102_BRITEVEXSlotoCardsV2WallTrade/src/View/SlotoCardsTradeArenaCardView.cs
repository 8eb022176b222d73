/*
 * Shows one card slot of a set in the trade popup. The owner hands it a card view to host, then a
 * card id, and the slot posts one of three visual states by comparing that id with the card id the
 * user selected. Taps on the slot are raised as OnCardContainerClicked carrying the slot's card
 * id. Dispose removes the tap handler and detaches the view from its parent before base cleanup.
 */
using Monosyne;
using BRITEVEX.SlotoCardsV2.API.Card;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;
using SF.Common.UI;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.WallTrade.View
{
  [SceneResource("Wall/TradeArenaPopups/sceneTradeCard.object")]
  public class SlotoCardsTradeArenaCardView : UIControlV3
  {
    private readonly IExternalCardViewManager _cardViewManager;
    /// <summary>
    /// Card id shown by this slot; it stays 0 until SetData is called.
    /// </summary>
    private int _cardId;
    /// <summary>
    /// A value of 0 means the user has no card selected.
    /// </summary>
    private int _cardIdSelectedByUser;
    private IExternalCardView _cardView;
    public ControlNode _cardStates;
    public ButtonNode _cardTouch;
    public ColorCorrectionNode _cardHolder;

    /// <summary>
    /// Starts with a no-op handler, so raising it with no subscribers does nothing.
    /// </summary>
    public event Action<int> OnCardContainerClicked = b => { };

    public SlotoCardsTradeArenaCardView(
    ContainerNode rootNode,
    IHierarchicContentManager contentManager,
    IExternalCardViewManager cardViewManager)
      : base(rootNode, contentManager)
    {
      _cardViewManager = cardViewManager;
      _cardTouch.Clicked += new Action(OnCardTouch);
    }

    public void SetData(int cardId)
    {
      _cardId = cardId;
      // Without a hosted view only the id is stored, so the card view is set up here only if
      // AddSmallCard ran first.
      if (_cardView != null)
        _cardViewManager.SetupCardView(_cardView, _cardId, ExternalCardAvailability.NotOwn, true);
      UpdateContainerState();
    }

    public void SelectedCardUpdated(int selectedCardId)
    {
      _cardIdSelectedByUser = selectedCardId;
      UpdateContainerState();
    }

    public void AddSmallCard(IExternalCardView cardView)
    {
      _cardView = cardView;
      _cardHolder.AddChild(_cardView.RootNode);
    }

    private void UpdateContainerState()
    {
      // Example: with 17 selected, the slot holding 17 turns selected and every other slot
      // disabled; with 0 every slot returns to default.
      if (_cardIdSelectedByUser == 0)
        CardStates_DefaultCard();
      else if (_cardId == _cardIdSelectedByUser)
        CardStates_SelectedCard();
      else
        CardStates_DisabledCard();
    }

    private void OnCardTouch() => OnCardContainerClicked(_cardId);

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Removal works because delegates built on the same method and target compare equal.
        _cardTouch.Clicked -= new Action(OnCardTouch);
        this.DetachFromParent();
      }
      base.Dispose(disposing);
    }

    public void CardStates_DefaultCard() => _cardStates.PostStateMachineEvent("defaultCard");

    public void CardStates_SelectedCard() => _cardStates.PostStateMachineEvent("selectedCard");

    public void CardStates_DisabledCard() => _cardStates.PostStateMachineEvent("disabledCard");

    public void CardTouch_Up() => _cardTouch.PostStateMachineEvent("up");

    protected override void InitializeComponents()
    {
      _cardStates = _sceneObject.FindById<ControlNode>("cardStates");
      _cardTouch = _sceneObject.FindById<ButtonNode>("cardTouch");
      // The holder is looked up under cardStates, so cardStates has to be found first.
      _cardHolder = _cardStates.FindById<ColorCorrectionNode>("cardHolder");
      base.InitializeComponents();
    }
  }
}
