/*
 * Registers the lotto bonus types with Autofac. Controllers, the ball and the screens are
 * externally owned, so the container does not dispose them. The model builder resolves only
 * through its interface. The starter is a single shared instance exposed as
 * IFeatureModuleStartable.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.LottoBonus.Controller;
using BRITEVEX.LottoBonus.Settings;
using BRITEVEX.LottoBonus.View;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Shared.Common.Model;

namespace BRITEVEX.LottoBonus.Registration
{
    public class LottoBonusModule : IModuleBootstrapper
    {
        public void Register(Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<LottoBonusController>().ExternallyOwned();
            builder.RegisterType<LottoBonusFreeController>().ExternallyOwned();
            builder.RegisterType<LottoBonusPremiumController>().ExternallyOwned();
            builder.RegisterType<LottoBonusModelBuilder>().As<ILottoBonusModelBuilder>();
            // There is one instance per lifetime scope tagged "Authenticated". Autofac fails to
            // resolve it from a scope with no such tag above it.
            builder.RegisterType<LottoBonusSettings>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<LottoBonusBall>().ExternallyOwned();
            builder.RegisterType<LottoBonusFreeScreen>().ExternallyOwned();
            builder.RegisterType<LottoBonusPremiumScreen>().ExternallyOwned();
            // Properties are autowired, but not the view context that the starter gives it (the stand-in's ViewContext
            // is resolvable by type, as in 125/MegaBonus's module).
            builder.RegisterType<LottoBonusRootController>().PropertiesAutowired((property, instance) => property.PropertyType != typeof(SF.Common.View.ViewContext)).ExternallyOwned();
            // Registered only as IFeatureModuleStartable, so resolving the concrete starter type
            // directly is not possible.
            builder.RegisterType<LottoBonusModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();
        }
    }
}
