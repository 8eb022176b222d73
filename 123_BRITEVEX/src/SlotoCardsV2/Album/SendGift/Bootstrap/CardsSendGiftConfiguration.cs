/*
 * Registers the send-gift popup view, its item view and the preview item factory as plain types,
 * apart from the per-root configuration in the builder.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Popup.View;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Bootstrap
{
    internal static class CardsSendGiftConfiguration
    {
        public static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<CardsSendGiftPopupView>();
            builder.RegisterType<CardsSendGiftItemView>();
            builder.RegisterType<CardsSendGiftPreviewItemFactory>()
                .As<ICardsSendGiftPreviewItemFactory>();
        }
    }
}
