// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Lifetime.ClansCRSAliveConfiguration is used here but not held by this program.

using Autofac;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Configuration;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers;

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    /// <summary>
    /// The clan album's received-cards pieces that outlive a feature scope (ClansCRSConfiguration registers the
    /// flow's own per feature scope): its message queue, the cached clan of the last lookup, its config and its
    /// scheduled trigger, per signed-in session.
    /// </summary>
    public partial class ClansCRSAliveConfiguration
    {
        public static void Configure(global::Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<ClansCardsReceivedStorage>()
                .As<IClansCardsReceivedStorage>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<ClansCrsStorageMutable>()
                .As<IClansCRSStorageMutable>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<ClanInfoModelBuilder>().As<IClanInfoModelBuilder>();

            builder.RegisterType<ClansCardsReceivedConfig>().As<IClansCardsReceivedConfig>();

            builder.RegisterType<ClansCardsReceivedScheduledTrigger>()
                .As<IClansCardsReceivedScheduledTrigger>()
                .As<ICardsReceivedTrigger>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }

        public static void RegisterViews(global::Autofac.ContainerBuilder builder) { }
    }
}
