// Stand-in for the framework's registration of the scoped UI factory setup (BRITEVEX.Viper.Extensions.Bootstrap).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Viper.Extensions.Bootstrap
{
    public class ScopedUiFactoryConfigurationModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ScopedUiFactoryConfiguration>().As<IScopedUiFactoryConfiguration>().SingleInstance();
        }
    }
}
