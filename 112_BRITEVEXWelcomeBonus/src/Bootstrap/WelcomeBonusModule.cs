/*
 * Registers the welcome-bonus feature's types with Autofac. The settings and the shared bonus
 * state live once per lifetime scope tagged "Authenticated", so the controllers (through their
 * base class) and the settings read and write the same state within that scope. The services, the
 * API client and the feature starter get one instance per lifetime scope.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.WelcomeBonus.API.Api;
using BRITEVEX.WelcomeBonus.API.Model;
using BRITEVEX.WelcomeBonus.Controller;
using BRITEVEX.WelcomeBonus.Model;
using BRITEVEX.WelcomeBonus.Registration;
using BRITEVEX.WelcomeBonus.Service;

namespace BRITEVEX.WelcomeBonus.Bootstrap
{
    public class WelcomeBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<WelcomeBonusSettings>()
                    .As<IWelcomeBonusSettings>()
                    .InstancePerMatchingLifetimeScope("Authenticated");
            
            // One WelcomeBonusState instance serves both interfaces within a scope, so an amount
            // written through the mutator is what the provider returns.
            builder.RegisterType<WelcomeBonusState>()
                .As<IWelcomeBonusStateProvider>()
                .As<IWelcomeBonusStateMutator>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<WelcomeBonusFeatureStarter>()
                .As<IFeatureModuleStartable>()
                .InstancePerLifetimeScope();

            // Externally owned, so Autofac does not dispose these controllers; whoever builds them
            // controls their lifetime.
            builder.RegisterType<WelcomeBonusMonitorController>().ExternallyOwned();
            builder.RegisterType<WelcomeBonusController>().ExternallyOwned();

            builder.RegisterType<WelcomeBonusService>()
                .As<IWelcomeBonusService>()
                .InstancePerLifetimeScope();

            builder.RegisterType<WelcomeBonusApi>()
                .As<IWelcomeBonusApi>()
                .InstancePerLifetimeScope();
        }
    }
}
