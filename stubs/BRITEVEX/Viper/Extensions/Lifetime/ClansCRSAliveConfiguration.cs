// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Lifetime.ClansCRSAliveConfiguration is used here but not held by this program.

using Autofac;
using BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Storage;

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public partial class ClansCRSAliveConfiguration
    {
        /// <summary>
        /// The clan album's received-cards queue lives per signed-in session, so its messages outlive feature-scope rebuilds.
        /// </summary>
        public static void Configure(global::Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<ClansCardsReceivedStorage>()
                .As<IClansCardsReceivedStorage>()
                .InstancePerMatchingLifetimeScope("Authenticated");
        }

        public static void RegisterViews(global::Autofac.ContainerBuilder builder) { }
    }
}
