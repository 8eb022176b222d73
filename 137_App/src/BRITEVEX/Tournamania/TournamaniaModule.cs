using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Machines.Tournamania;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Tournamania.Api;
using BRITEVEX.Tournamania.View;

namespace BRITEVEX.Tournamania
{
    /// <summary>
    /// Registers the contest popups' device behaviour, which the popups (TournamaniaGenericPopup) take from the
    /// container when the UI factory builds them, the tournaments by game (TournamaniaService) on the contests service
    /// (ContestApi), and the feature's starter with the machines' tournament panel it starts and its panel controller.
    /// </summary>
    public class TournamaniaModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TournamaniaPopupBehavior>().SingleInstance();
            builder.RegisterType<TournamaniaService>().As<BRITEVEX.Tournamania.API.Contracts.ITournamaniaService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<ContestApi>().As<IContestApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<TournamaniaModuleStarter>().As<IFeatureModuleStartable>();
            builder.RegisterType<TournamaniaPanelActivationController>().ExternallyOwned();
            builder.RegisterType<SF.Common.API.TournamaniaGameController>().ExternallyOwned();
        }
    }
}
