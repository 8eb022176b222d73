/*
 * Declares a selectable preview item that holds CardViewData, and a factory that creates one for a
 * given ContainerNode.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    public interface ICardsSendGiftPreviewItem
    {
        Card.Common.View.CardViewData Data { get; }
        bool Selected { get; }
        /// <summary>
        /// Select takes the data to show while Deselect takes none; Selected reports the current
        /// state.
        /// </summary>
        void Select(Card.Common.View.CardViewData data);
        void Deselect();
    }

    public interface ICardsSendGiftPreviewItemFactory
    {
        ICardsSendGiftPreviewItem CreatePreviewItem(ContainerNode container);
    }
}
