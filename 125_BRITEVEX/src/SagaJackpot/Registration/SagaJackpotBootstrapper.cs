/*
 * Registers the feature's types with Autofac for one tagged lifetime scope. The configuration,
 * repository, random provider, API, service, model builder and validator are single instances
 * shared within that scope. Commands, presenters, controllers and views are created anew on each
 * resolve and marked ExternallyOwned, so the container never disposes them and whoever resolves
 * them must.
 */
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SagaJackpot.API;
using BRITEVEX.SagaJackpot.Builder;
using BRITEVEX.SagaJackpot.Command;
using BRITEVEX.SagaJackpot.Controller;
using BRITEVEX.SagaJackpot.PrizePools;
using BRITEVEX.SagaJackpot.Service;
using BRITEVEX.SagaJackpot.Validator;
using BRITEVEX.SagaJackpot.View.Machine;
using BRITEVEX.SagaJackpot.View.Popup;
using BRITEVEX.SagaJackpot.View.Presenter;
using SF.Common.Utils;

namespace BRITEVEX.SagaJackpot.Registration
{
    public class SagaJackpotBootstrapper : IRestartableModuleBootstrapper
    {
        /// <summary>
        /// scope is the lifetime scope tag. Resolving one of the scoped services outside a scope
        /// with that tag makes Autofac throw.
        /// </summary>
        public void Register(string scope, ContainerBuilder builder)
        {
            // Registered as its concrete type with no interface, so consumers depend on
            // SagaJackpotConfiguration itself.
            builder.RegisterType<SagaJackpotConfiguration>().InstancePerMatchingLifetimeScope(scope);

            // One repository per scope, so every consumer in the scope reads the same pool state
            // and ticker values.
            builder.RegisterType<PrizePoolRepository>().As<IPrizePoolRepository>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<RandomProvider>().As<IRandomProvider>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SagaJackpotApi>().As<ISagaJackpotApi>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SagaJackpotService>().As<ISagaJackpotService>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SagaJackpotModelBuilder>().As<ISagaJackpotModelBuilder>().InstancePerMatchingLifetimeScope(scope);
            builder.RegisterType<SagaJackpotDataValidator>().As<ISagaJackpotDataValidator>().InstancePerMatchingLifetimeScope(scope);

            // Autofac will not dispose these when the scope ends; disposal is left to the code
            // that resolved them.
            builder.RegisterType<SagaJackpotPlayMiniGameCommand>().ExternallyOwned();
            builder.RegisterType<SagaJackpotCustomizeWheelCommand>().ExternallyOwned();
            builder.RegisterType<SagaJackpotMiniGameRestoringCommand>().ExternallyOwned();

            builder.RegisterType<SagaJackpotWheelMiniGamePresenter>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPrizeWinPresenter>().ExternallyOwned();
            builder.RegisterType<SagaJackpotWinJackpotPresenter>().ExternallyOwned();
            builder.RegisterType<SagaJackpotErrorPopupPresenter>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPanelPresenter>().ExternallyOwned();

            // Each resolve yields a fresh controller instance, not shared across the scope.
            builder.RegisterType<SagaJackpotRootController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotLobbyMainController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotMachineMainController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotMachineController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotExternalCommunicationController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPanelController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPlayMiniGameController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPrizeWinPopupController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotErrorPopupController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotWinJackpotController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotMachineSyncController>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPrizePoolsController>().ExternallyOwned();

            // The popup and panel views follow the same per-resolve, externally owned rule.
            RegisterViews(builder);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<SagaJackpotWheelMiniGamePopup>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPrizeWinPopup>().ExternallyOwned();
            builder.RegisterType<SagaJackpotWinJackpotPopup>().ExternallyOwned();
            builder.RegisterType<SagaJackpotErrorPopup>().ExternallyOwned();
            builder.RegisterType<SagaJackpotPanel>().ExternallyOwned();
        }
    }
}
