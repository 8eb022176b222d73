/*
 * Registers the feature's types with Autofac. The module starter is the single
 * IFeatureModuleStartable instance. The view, the root and UI controllers and the service are
 * externally owned, so the container does not dispose them, and the analytics type keeps Autofac's
 * default per-resolution lifetime. Episodes2BoosterBonusViewController is created with new by the
 * UI controller rather than resolved from the container.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BoosterBonusEpisodes2.Controllers;
using BRITEVEX.BoosterBonusEpisodes2.Services;
using BRITEVEX.BoosterBonusEpisodes2.Views;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.BoosterBonusEpisodes2.Registration
{
    public class BoosterBonusEpisodes2Module : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder
                .RegisterType<BoosterBonusEpisodes2ModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();
            
            builder.RegisterType<Episodes2BoosterBonusView>().ExternallyOwned();
            builder.RegisterType<Episodes2BoosterBonusRootController>().ExternallyOwned();
            builder.RegisterType<Episodes2BoosterBonusUiController>().ExternallyOwned();
            
            builder.RegisterType<BoosterBonusEpisodes2Service>().As<IBoosterBonusEpisodes2Service>().ExternallyOwned();
            builder.RegisterType<BoosterBonusEpisodes2Analytics>().As<IBoosterBonusEpisodes2Analytics>();
        }
    }
}
