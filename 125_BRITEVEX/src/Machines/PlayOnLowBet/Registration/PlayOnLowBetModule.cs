/*
 * Registers the play-on-low-bet feature with Autofac. It adds the command binder as a single
 * IEventBusCommandsBinder, the service or its stub tied to the PlayOnLowBetPopup feature, both
 * flow commands, two helper commands and the reward popup view.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.MachineRest.Builder;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Machines.PlayOnLowBet.Command;
using BRITEVEX.Machines.PlayOnLowBet.Service;
using BRITEVEX.Machines.PlayOnLowBet.View;
// using BRITEVEX.Machines.Segmentation; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.Machines.PlayOnLowBet.Registration
{
    public class PlayOnLowBetModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PlayOnLowBetCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            
            // One service instance lives per lifetime scope tagged Authenticated, so its
            // per-session popup flag starts over in each such scope.
            builder.RegisterBasedOnFeature<IPlayOnLowBetService, PlayOnLowBetService, PlayOnLowServiceStub>(MachinesGameFeature.PlayOnLowBetPopup)
                .InstancePerMatchingLifetimeScope("Authenticated");
            
            builder.RegisterType<RunOutOfCoinsFlowCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<CompositeBetRunOutOfCoinsFlowCommand>().AsSelf().As<IEventBusCommand>();
            // These two are registered as their own type only, not as IEventBusCommand.
            builder.RegisterType<GetCoinsForMinBetCommand>();
            builder.RegisterType<PlayOnLowBetProxyCommand>();

            RegisterViews(builder);
        }
        
        private void RegisterViews(ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the popup, so whoever resolves it must
            // dispose it.
            builder.RegisterType<LowBetRewardPopup>().ExternallyOwned();
        }
    }
}
