using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.FeatureOffer.Registration
{
    /// <summary>
    /// Registers the feature offers' session starter (FeatureOfferModule registers the feature's own classes).
    /// </summary>
    public class FeatureOfferStarterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FeatureOfferModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
        }
    }
}
