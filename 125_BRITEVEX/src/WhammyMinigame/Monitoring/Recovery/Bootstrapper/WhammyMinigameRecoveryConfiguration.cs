/*
 * Registers the recovery part of monitoring. The interactor and service use Autofac's default of a
 * new instance per dependency. The controller is externally owned, so the container does not
 * dispose it and whoever resolves it must.
 */
using Autofac;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Interactor;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Presenter;
using BRITEVEX.WhammyMinigame.Monitoring.Recovery.Service;

namespace BRITEVEX.WhammyMinigame.Monitoring.Recovery.Bootstrapper
{
    public static class WhammyMinigameRecoveryConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<WhammyMinigameRecoveryInteractor>()
                .As<IWhammyMinigameRecoveryInteractor>();
            
            builder.RegisterType<WhammyMinigameRecoveryController>()
                .ExternallyOwned();

            builder.RegisterType<WhammyMinigameRecoveryService>()
                .As<IWhammyMinigameRecoveryService>();
        }
    }
}
