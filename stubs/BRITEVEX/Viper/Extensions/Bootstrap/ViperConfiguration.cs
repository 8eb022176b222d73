// Stand-in for the framework's Viper registrations (BRITEVEX.Viper.Extensions.Bootstrap.ViperConfiguration): a feature's
// presentation adds them to its scope before its own; the stand-in presenters need none of their own, so the
// presentation's scope gets only the view context's owner lookups its parent scope already holds.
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
