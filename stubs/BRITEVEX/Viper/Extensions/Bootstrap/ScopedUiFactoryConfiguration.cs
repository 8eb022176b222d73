// Stand-in for the framework's scoped UI factory setup (BRITEVEX.Viper.Extensions.Bootstrap): the presentation's
// container gets its own UI factory, which resolves the views it makes (and what they take) from that container.
using Autofac;
using SF.Common.View;

namespace BRITEVEX.Viper.Extensions.Bootstrap
{
    public class ScopedUiFactoryConfiguration : IScopedUiFactoryConfiguration
    {
        public void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<UIFactory>().AsSelf().As<IUIFactory>();
        }
    }
}
