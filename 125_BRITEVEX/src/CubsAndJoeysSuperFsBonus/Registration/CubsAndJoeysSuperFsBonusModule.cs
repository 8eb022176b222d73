/*
 * Registers the super free-spins configuration with Autofac as an IBonusGameConfiguration tagged
 * CubsAndJoeysSuperFreeSpins. The scene provider, action factory provider and input processor
 * factory are created in place, and the other services come from the container.
 */
using Autofac;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.Registration
{
    public class CubsAndJoeysSuperFsBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Autofac runs this lambda on each resolve, giving each configuration new providers.
            // The processor lambda builds a fresh processor every time the configuration calls it.
            builder.Register(r => new CubsAndJoeysSuperFsBonusConfiguration(
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>()),
                    () => new CubsAndJoeysSuperFsBonusInputProcessor(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("types", new[] { "CubsAndJoeysSuperFreeSpins" });
        }
    }
}
