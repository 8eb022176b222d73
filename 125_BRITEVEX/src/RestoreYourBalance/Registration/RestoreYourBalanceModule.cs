/*
 * Registers the restore-your-balance types with Autofac. The controllers are externally owned, and
 * the API and the service get one shared instance per lifetime scope tagged "Authenticated". The
 * commands use the default registration, which gives a new instance on each resolve.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.RestoreYourBalance.API;
using BRITEVEX.RestoreYourBalance.Command;
using BRITEVEX.RestoreYourBalance.Controller;
using BRITEVEX.RestoreYourBalance.Factories;
using BRITEVEX.RestoreYourBalance.Service;

namespace BRITEVEX.RestoreYourBalance.Registration
{
    public class RestoreYourBalanceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Controllers
            builder.RegisterType<RestoreYourBalanceLobbyTriggerController>().ExternallyOwned();
            // ExternallyOwned means the container does not dispose these controllers; whoever
            // resolves one must dispose it.
            builder.RegisterType<RestoreYourBalanceMachineTriggerController>().ExternallyOwned();
            
            // API
            builder.RegisterType<RestoreYourBalanceApi>()
                .As<IRestoreYourBalanceApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            // Services
            builder.RegisterType<RestoreYourBalanceService>()
                .As<IRestoreYourBalanceService>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<RestoreYourBalanceGetPaymentPageCommand>();

            // Commands
            builder.RegisterType<RestoreYourBalanceShowPopupsCommand>();
            builder.RegisterType<RestoreYourBalanceBuyOfferCommand>();
        }        
    }
}
