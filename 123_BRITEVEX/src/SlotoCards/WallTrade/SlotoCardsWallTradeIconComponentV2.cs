/*
 * Shows one wall trade card icon, which can come from either of two card view systems. Both views
 * are created up front and placed in one container returned by GetView, and both stay hidden until
 * SetData gets a valid model. SetData rejects a null model, a model that is not a CardModel, and
 * CardModel.Empty. It then sends V2 cards to the external card view manager by id and other cards
 * to the small card view with the whole model, so at most one view is visible afterwards.
 */
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.API.Card;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using BRITEVEX.SlotoCards.UI;
using Monosyne.Components;

namespace BRITEVEX.SlotoCards.WallTrade
{
    public class SlotoCardsWallTradeIconComponentV2 : IWallTradeFeatureIconComponent, System.IDisposable
    {

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SlotoCardsWallTradeIconComponentV2");

        private IExternalCardViewManager _cardViewManager;

        private IExternalCardView _cardViewV2;

        private SlotoCardsSmallCardBaseView _cardViewV1;

        private ContainerNode _cardHolder;

        public SlotoCardsWallTradeIconComponentV2(
            IExternalCardViewManager cardViewManager,
            IUIFactory uiFactory)
        {
            CreateCards(cardViewManager, uiFactory);
            // Keeps the holder showing nothing until SetData succeeds.
            HideAllCards();
        }

        private void CreateCards(IExternalCardViewManager cardViewManager, IUIFactory uiFactory)
        {
            // Created first because the holder node below takes its Game from this view.
            _cardViewV1 = uiFactory.CreateAndInitialize<SlotoCardsSmallCardBaseView>();

            _cardViewManager = cardViewManager;
            _cardViewV2 = _cardViewManager.CreateCardView();

            _cardHolder = new ContainerNode(_cardViewV1.Game);
            _cardHolder.AddChild(_cardViewV1);
            _cardHolder.AddChild(_cardViewV2.RootNode);
        }

        public AbstractNode GetView => _cardHolder;

        public void SetData(IWallTradeFeatureIconModel model)
        {
            // An invalid model also hides a card shown by an earlier call.
            if (!IsModelCorrect(model))
            {
                HideAllCards();
                return;
            }

            // Cannot be null here, since IsModelCorrect has already checked the cast.
            SetupCard(model as CardModel);
        }

        private bool IsModelCorrect(IWallTradeFeatureIconModel model)
        {
            if (model == null)
            {
                Log.Error("Can not set Sloto Cards Wall Trade icon data, because model is null");
                return false;
            }

            CardModel cardModel = model as CardModel;
            if (cardModel == null)
            {
                Log.Error("Can not set Sloto Cards Wall Trade icon data, because model is not type CardModel");
                return false;
            }

            if (cardModel == CardModel.Empty)
            {
                Log.Error("Can not set Sloto Cards Wall Trade icon data, because CardModel is Empty");
                return false;
            }

            return true;
        }

        private void SetupCard(CardModel cardModel)
        {
            if (cardModel.IsV2Card)
            {
                // V2 cards need only the id; the manager sets up the view from it.
                SetupCardV2(cardModel.Id);
            }
            else
            {
                SetupCardV1(cardModel);
            }
        }

        private void SetupCardV1(CardModel cardModel)
        {
            // Data is set before the view is made visible.
            _cardViewV1.SetData(cardModel);
            ShowCardV1();
        }

        private void ShowCardV1()
        {
            _cardViewV1.Hidden = false;
            _cardViewV2.RootNode.Hidden = true;
        }

        private void SetupCardV2(int cardId)
        {
            try
            {
                _cardViewManager.SetupCardView(_cardViewV2, cardId);
            }
            catch(System.Exception exception)
            {
                // On failure both views are hidden, so a card from an earlier call is not left
                // showing.
                Log.Error("cardViewManager.SetupCardView throw error.", exception);
                HideAllCards();
                return;
            }
            ShowCardV2();
        }

        private void ShowCardV2()
        {
            _cardViewV1.Hidden = true;
            _cardViewV2.RootNode.Hidden = false;
        }

        private void HideAllCards()
        {
            _cardViewV2.RootNode.Hidden = true;
            _cardViewV1.Hidden = true;
        }

        public void Dispose()
        {
            // Only the holder is disposed here; both views are its children.
            _cardHolder?.Dispose();
        }
    }
}
