// Stand-in for the framework's scoped UI factory setup of a presentation (BRITEVEX.Viper.Extensions.Bootstrap):
// registers the UI factory in a presentation's own container, so the views it makes are built in that container.
using Autofac;

namespace BRITEVEX.Viper.Extensions.Bootstrap
{
    public interface IScopedUiFactoryConfiguration
    {
        void ConfigureBuilder(ContainerBuilder builder);
    }
}
