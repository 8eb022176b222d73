/*
 * Registers the user-score services in Autofac. The API, service, balance updater and balance are
 * shared once per lifetime scope tagged "Authenticated", so BalanceUpdater and UserScoreService
 * work on the same IBalance. Resolving any of them outside such a scope fails. The binder is a
 * single instance, and each command is created anew on every resolve.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.UserScore.Api;
using BRITEVEX.UserScore.Command;
using BRITEVEX.UserScore.Model;
using BRITEVEX.UserScore.Service;
using DynamicConfig;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.UserScore.Registration
{
    public class UserScoreModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UserScoreApi>()
                .As<IUserScoreApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<UserScoreService>()
                .AsSelf()
                .AsImplementedInterfaces()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<BalanceUpdater>().As<IBalanceUpdater>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<UpdateBalanceInSessionCommand>();
            builder.RegisterType<UpdateBalanceCommand>()
                .As<IEventBusCommand>()
                .AsSelf();
            builder.RegisterType<UserScoreCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            
            // Chooses between Balance and OptimisticBalance from the boolean dynamic-config value
            // balance:is_actualizable.
            builder.RegisterBasedOnCondition<IBalance, Balance, OptimisticBalance>(context =>
                    context.Resolve<IDynamicConfig>().Get<bool>("balance:is_actualizable"), false)
                .InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
