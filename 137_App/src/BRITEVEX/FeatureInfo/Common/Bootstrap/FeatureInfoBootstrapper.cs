using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.FeatureInfo.Common.Bootstrap.Command;
using BRITEVEX.FeatureInfo.FeatureInfoMain.SkinBuilder;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap
{
    /// <summary>
    /// The feature info screen: opening it (IOpenFeatureInfoCommand) builds its presentation (IFeatureInfoBuilder), kept in
    /// the feature storage while it is open, with the skins of its popup; the bus opens it on "BRITEVEX.FeatureInfo"/"OpenFeatureInfo".
    /// </summary>
    public class FeatureInfoBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<OpenFeatureInfoCommand>().As<IOpenFeatureInfoCommand>();
            builder.RegisterType<FeatureInfoCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<OpenFeatureInfoEventBusCommand>().AsSelf();
            builder.RegisterType<FeatureInfoBuilder>().As<IFeatureInfoBuilder>();
            builder.RegisterType<FeatureInfoFeatureStorage>().As<IFeatureInfoFeatureStorage>().SingleInstance();
            builder.RegisterType<FeatureInfoSkinBuilderProvider>().As<IFeatureInfoSkinBuilderProvider>();
            builder.RegisterType<DefaultSkinBuilder>().As<IFeatureInfoSkinBuilder>();
        }
    }
}
