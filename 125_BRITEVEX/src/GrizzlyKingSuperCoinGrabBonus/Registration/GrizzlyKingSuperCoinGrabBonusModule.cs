/*
 * Registers the bonus configuration with Autofac as an IBonusGameConfiguration and tags it with
 * type metadata, so it can be picked out by that tag. The registration lambda runs at resolve
 * time. It builds the configuration from container-resolved services, a fixed asset tag and game
 * id, and new scene and action factory providers.
 */
using Autofac;
using BonusGame.Api.Model.Dto;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Builders;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.GrizzlyKingSuperCoinGrabBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Implementation;
using ContentSystem.Scenes;
using BRITEVEX.BonusGame.Controller;
using IBonusGameServiceV1Api = BonusGame.Api.Service.V1.IBonusGameServiceV1Api;
using IBonusGameConfigurationV1 = BRITEVEX.BonusGame.Contracts.IBonusGameConfiguration;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.Registration {
    public class GrizzlyKingSuperCoinGrabBonusModule : IModuleBootstrapper {
        public void Register(ContainerBuilder builder) {
            // Arguments follow the constructor's order. The publisher is resolved twice: once for
            // the configuration and once for the action factory provider. The game id becomes the
            // tracking event's MachineId. The input processor lambda creates a new processor each
            // time it is called.
            builder.Register(r => new GrizzlyKingSuperCoinGrabBonusConfiguration(
                    r.Resolve<IEventBusPublisher>(),
                    "grizzly_king_super_coin_grab",
                    493,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>()),
                    () => new GrizzlyKingSuperCoinGrabBonusInputProcessor(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()
                    ))
                .As<IBonusGameConfigurationV1>()
                .WithMetadata("type", "GrizzlyKingSuperCoinGrab");
        }
    }
}
