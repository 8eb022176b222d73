/*
 * Registers eight wild card view and view-part types as themselves, so each can be resolved by its
 * concrete type. Under Autofac's default lifetime, every resolve yields a new instance.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.View;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Bootstrap
{
    internal static class WildCardConfiguration
    {
        public static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<WildCardPopupView>();
            builder.RegisterType<WildCardConfirmationPopup>();
            builder.RegisterType<WildCardWarningOnCloseView>();
            builder.RegisterType<WildCardSetItemView>();
            builder.RegisterType<WildCardItemView>();
            builder.RegisterType<WildCardSlider>();
            builder.RegisterType<WildCardSliderContainer>();
            builder.RegisterType<WildCardExpiredView>();
        }
    }
}
