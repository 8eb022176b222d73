/*
 * Registers the card album's services and views with an Autofac ContainerBuilder. Configure binds
 * three concrete classes to their interfaces so consumers such as the URL providers and factories
 * receive them by interface. RegisterViews registers eight view classes by their concrete type
 * only, each marked externally owned.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Factory;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Big;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View.External;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Small;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Bootstrap
{
    internal static class CardConfiguration
    {
        public static void Configure(ContainerBuilder builder)
        {
            builder.RegisterType<CardViewDataFactory>()
                .As<ICardViewDataFactory>();

            builder.RegisterType<CardUrlResolver>()
				.As<ICardUrlResolver>();

            builder.RegisterType<CardsViewFactory>()
				.As<ICardsViewFactory>();
        }

        /// <summary>
        /// Views are resolved by concrete type, and ExternallyOwned keeps Autofac from disposing
        /// them when a lifetime scope ends, so their lifetime is left to whoever creates them.
        /// </summary>
        public static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<CardView>().ExternallyOwned();
            builder.RegisterType<CardIndicationView>().ExternallyOwned();
            builder.RegisterType<BigCardView>().ExternallyOwned();
            builder.RegisterType<BigCardIndicationView>().ExternallyOwned();
            builder.RegisterType<IndicatedCardView>().ExternallyOwned();
            builder.RegisterType<CardInfoView>().ExternallyOwned();
	        builder.RegisterType<ExternalCardView>().ExternallyOwned();
	        builder.RegisterType<ExternalIndicatedCardView>().ExternallyOwned();
        }
    }
}
