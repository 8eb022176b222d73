// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Lifetime.ClansCRSAliveConfiguration is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public partial class ClansCRSAliveConfiguration
    {
        public static void Configure(global::Autofac.ContainerBuilder builder) { }
        public static void RegisterViews(global::Autofac.ContainerBuilder builder) { }
    }
}
