/*
 * Registers the FTUE bonus configuration with Autofac as an IBonusGameConfiguration tagged
 * CubsAndJoeysFTUE. The scene provider, action factory provider and input processor factory are
 * created in place, and the other services are resolved from the container.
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
using BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer;
using BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.CubsAndJoeysFtueBonus.Registration
{
    public class CubsAndJoeysFtueBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Autofac runs this lambda on each resolve, so each configuration gets its own scene
            // and action factory providers. The input processor is created only when the
            // configuration calls the factory.
            builder.Register(r => new CubsAndJoeysFtueBonusConfiguration(
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>()),
                    () => new CubsAndJoeysFtueBonusInputProcessor(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("types", new[] { "CubsAndJoeysFTUE" });
        }
    }
}
