// Stand-in for the framework's Viper registrations (BRITEVEX.Viper.Extensions.Bootstrap.ViperConfiguration): a feature's
// presentation adds them to its scope before its own. The stand-in presenter base and view providers need no
// registration of their own, so it adds none.
using Autofac;

namespace BRITEVEX.Viper.Extensions.Bootstrap
{
    public static class ViperConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
        }
    }
}
