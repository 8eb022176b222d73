/*
 * Builds preview slots for the send-gift popup, each wrapping a new small card view placed into
 * the given container.
 */
using Autofac;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View
{
    [UsedImplicitly]
    public class CardsSendGiftPreviewItemFactory : ICardsSendGiftPreviewItemFactory
    {
        private readonly IComponentContext _componentContext;

        public CardsSendGiftPreviewItemFactory(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public ICardsSendGiftPreviewItem CreatePreviewItem(ContainerNode container)
        {
            // The card-view factory is resolved from the container on every call; each slot starts
            // as a Regular card view and receives other cards' data through Select.
            return new CardsSendGiftPreviewItem(_componentContext.Resolve<ICardsViewFactory>().CreateSmallCardView(SlotoCardType.Regular, CardViewVersion.New), container);
        }
    }
}
