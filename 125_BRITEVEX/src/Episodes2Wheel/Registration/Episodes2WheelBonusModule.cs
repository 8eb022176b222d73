using Autofac;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.Episodes2Wheel.BonusGameContainer;
using BRITEVEX.Episodes2Wheel.BonusGameContainer.Builders;
using BRITEVEX.Episodes2Wheel.BonusGameContainer.Configurations;
using BRITEVEX.Episodes2Wheel.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using SF.Common.Utils;

namespace BRITEVEX.Episodes2Wheel.Registration
{
    /// <summary>
    /// Registers three configurations that differ only in index 0, 1 and 2, which select the type
    /// name, scene paths and wheel type; keep all three in step when editing one.
    /// </summary>
    public class Episodes2WheelBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The lambda runs on each resolve, so every resolve builds new scene, action and input
            // providers; only the resolved services come from the container.
            builder.Register(r =>
                new Episodes2WheelBonusConfiguration(
                    minigameResourceHolder: "FeatureTopMostHolder",
                    bonusGameTypeName: "episodes2_wheel_bonus_0",
                    minigameResourcePaths: new[] {
                        Episodes2WheelBonusConstants.Episodes2WheelBonusResourcePath0,
                        Episodes2WheelBonusConstants.EndPopupResourcePath0
                    },
                    wheelType: 0,
                    miniGameSceneProvider: new MiniGameSceneProvider(),
                    bonusGameActionFactoryContainerProvider: new BonusGameActionFactoryContainerProvider(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        Episodes2WheelBonusConstants.SectorWheelRotationAnimationProvider,
                        bonusGameActionFactoryExecutor: "BRITEVEX.BonusGame"),
                    inputProcessorFactory: () =>
                        new Episodes2WheelBonusInputProcessor(),
                    bonusGameSoundSwitcher: r.Resolve<IBonusGameSoundSwitcher>(),
                    bonusGameServiceV1Api: r.Resolve<IBonusGameServiceV1Api>(),
                    executionStrategies: r.Resolve<IExecutionStrategies>(),
                    sceneFactory: r.Resolve<SceneFactory>(),
                    bonusGameAnimationPlayerFactory: r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "HighLifeMysteryWheel0");

            builder.Register(r =>
                new Episodes2WheelBonusConfiguration(
                    minigameResourceHolder: "FeatureTopMostHolder",
                    bonusGameTypeName: "episodes2_wheel_bonus_1",
                    minigameResourcePaths: new[] {
                        Episodes2WheelBonusConstants.Episodes2WheelBonusResourcePath1,
                        Episodes2WheelBonusConstants.EndPopupResourcePath1
                    },
                    wheelType: 1,
                    miniGameSceneProvider: new MiniGameSceneProvider(),
                    bonusGameActionFactoryContainerProvider: new BonusGameActionFactoryContainerProvider(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        Episodes2WheelBonusConstants.SectorWheelRotationAnimationProvider,
                        bonusGameActionFactoryExecutor: "BRITEVEX.BonusGame"),
                    inputProcessorFactory: () =>
                        new Episodes2WheelBonusInputProcessor(),
                    bonusGameSoundSwitcher: r.Resolve<IBonusGameSoundSwitcher>(),
                    bonusGameServiceV1Api: r.Resolve<IBonusGameServiceV1Api>(),
                    executionStrategies: r.Resolve<IExecutionStrategies>(),
                    sceneFactory: r.Resolve<SceneFactory>(),
                    bonusGameAnimationPlayerFactory: r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "HighLifeMysteryWheel1");

            builder.Register(r =>
                new Episodes2WheelBonusConfiguration(
                    minigameResourceHolder: "FeatureTopMostHolder",
                    bonusGameTypeName: "episodes2_wheel_bonus_2",
                    minigameResourcePaths: new[] {
                        Episodes2WheelBonusConstants.Episodes2WheelBonusResourcePath2,
                        Episodes2WheelBonusConstants.EndPopupResourcePath2
                    },
                    wheelType: 2,
                    miniGameSceneProvider: new MiniGameSceneProvider(),
                    bonusGameActionFactoryContainerProvider: new BonusGameActionFactoryContainerProvider(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        Episodes2WheelBonusConstants.SectorWheelRotationAnimationProvider,
                        bonusGameActionFactoryExecutor: "BRITEVEX.BonusGame"),
                    inputProcessorFactory: () =>
                        new Episodes2WheelBonusInputProcessor(),
                    bonusGameSoundSwitcher: r.Resolve<IBonusGameSoundSwitcher>(),
                    bonusGameServiceV1Api: r.Resolve<IBonusGameServiceV1Api>(),
                    executionStrategies: r.Resolve<IExecutionStrategies>(),
                    sceneFactory: r.Resolve<SceneFactory>(),
                    bonusGameAnimationPlayerFactory: r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "HighLifeMysteryWheel2");
        }
    }
}
