/*
 * Preview slot that shows one picked card or stays hidden. The slot counts as selected exactly
 * when it holds card data, so Select and Deselect keep that flag and the card view's visibility in
 * step.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    public class CardsSendGiftPreviewItem : ICardsSendGiftPreviewItem
    {
        private readonly ICardView _cardView;
        
        public CardViewData Data { get; private set; }
        
        public bool Selected => Data != null;
        
        public CardsSendGiftPreviewItem(
            ICardView cardView,
            ContainerNode container)
        {
            _cardView = cardView;
            // The card view is attached to its container once and is afterwards only toggled.
            container.AddChild(_cardView.Node);
        }

        public void Select(CardViewData data)
        {
            Data = data;
            _cardView.SetData(data);
            _cardView.SetActive(true);
        }

        public void Deselect()
        {
            Data = null;
            _cardView.SetActive(false);
        }
    }
}
