/*
 * Wires the clans cards-received feature into an Autofac container: a message observe strategy,
 * analytics, the root and CRS interactors and presenters, the view, and two triggers. The view is
 * built through CreateView rather than by constructor, and each trigger is shared under two
 * interfaces.
 */
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Dto;
using Autofac;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Interactor;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Presenter;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.View;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Root.Interactor;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Root.Presenter;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Messaging;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Analytics;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Bootstrap
{
    public class ClansCRSConfiguration
    {
        /// <summary>
        /// Registrations without a lifetime setting use Autofac's default, a new instance per
        /// resolve.
        /// </summary>
        public static void ConfigureFeatureScope(ContainerBuilder builder)
        {
            builder.RegisterType<ClansCardsReceivedMessageObserveStrategy>().As<ICardsReceivedMessageObserveStrategy>();
            builder.RegisterType<ClansCardsReceivedAnalytics>().As<IClansCardsReceivedAnalytics>();

            builder.RegisterType<ClansCRSInteractor>().As<IClansCRSInteractor>();
            builder.RegisterType<ClansCRSRootInteractor>().As<IClansCRSRootInteractor>();
            
            builder.RegisterType<ClansCRSRootPresenter>();
            builder.RegisterType<ClansCRSPresenter>();
            // ExternallyOwned keeps Autofac from disposing view instances.
            builder.RegisterType<ClansCRSView>().ExternallyOwned();
            // InScopeOf ties this view registration to ClansCRSPresenter.
            builder.Register(c => c.CreateView<ClansCRSView>()).As<IClansCRSView>().InScopeOf(typeof(ClansCRSPresenter));
            
            // SingleInstance with two As calls gives one shared object for both interfaces. With
            // both triggers registered as ICardsReceivedTrigger, resolving an IEnumerable of that
            // interface returns both.
            builder.RegisterType<ClansCardsReceivedSetCompletedTrigger>().As<ICardsReceivedTrigger>().As<IClansCardsReceivedCheckableTrigger>().SingleInstance();
            builder.RegisterType<ClansCardsReceivedAceTrigger>().As<ICardsReceivedTrigger>().As<IClansCardsReceivedAceTrigger>().SingleInstance();
        }
    }
}
