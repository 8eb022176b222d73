// Stand-in for the framework's client features switched by the dynamic config (BRITEVEX.Contracts.Segments): the login's
// OneConnect features. IFeaturesFromDynamicConfigProvider tells whether one is on: the dynamic-config value
// "features:<name>" is true (off when absent).
using Autofac;
using BRITEVEX.AutofacExtensions;
using DynamicConfig;

namespace BRITEVEX.Contracts.Segments
{
    public enum FeaturesFromDynamicConfig
    {
        OneConnect,
        AvaliabilityForOneConnect,
    }

    public interface IFeaturesFromDynamicConfigProvider
    {
        bool IsFeatureEnabled(FeaturesFromDynamicConfig feature);
    }

    public class FeaturesFromDynamicConfigProvider : IFeaturesFromDynamicConfigProvider
    {
        private readonly IDynamicConfig _dynamicConfig;

        public FeaturesFromDynamicConfigProvider(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        public static string KeyOf(FeaturesFromDynamicConfig feature) => "features:" + feature;

        public bool IsFeatureEnabled(FeaturesFromDynamicConfig feature) =>
            _dynamicConfig.TryGet(KeyOf(feature), out bool enabled) && enabled;
    }

    public class FeaturesFromDynamicConfigModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FeaturesFromDynamicConfigProvider>().As<IFeaturesFromDynamicConfigProvider>().SingleInstance();
        }
    }
}
