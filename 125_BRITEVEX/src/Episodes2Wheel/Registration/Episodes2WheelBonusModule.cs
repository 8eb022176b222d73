/*
 * Registers three wheel bonus configurations with Autofac, one each for variants 0, 1 and 2, all
 * as IBonusGameConfiguration. The registrations differ only in the configuration id string, the
 * pair of scene paths taken from Episodes2WheelBonusConstants, the integer variant index and the
 * "type" metadata value. Everything else is built or resolved the same way in each. All three
 * expose the same service, so consumers tell them apart by the metadata.
 */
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
    public class Episodes2WheelBonusModule : IModuleBootstrapper
    {
        /// <summary>
        /// When several registrations share one service, a plain Resolve returns the last one
        /// registered, which is variant 2. A consumer that needs a specific variant must select it
        /// by metadata.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            // The lambda runs at resolve time. Each resolution therefore gets a new scene provider
            // and a new action factory container provider, while the other services come from the
            // container. The path array lists the main scene first and the end popup second, both
            // for variant 0.
            builder.Register(r =>
                new Episodes2WheelBonusConfiguration(
                    "FeatureTopMostHolder",
                    "episodes2_wheel_bonus_0",
                    new[] {
                        Episodes2WheelBonusConstants.Episodes2WheelBonusResourcePath0,
                        Episodes2WheelBonusConstants.EndPopupResourcePath0
                    },
                    0,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        Episodes2WheelBonusConstants.SectorWheelRotationAnimationProvider,
                        "BRITEVEX.BonusGame"),
                    () =>
                        new Episodes2WheelBonusInputProcessor(),
                    r.Resolve<IBonusGameSoundSwitcher>(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "HighLifeMysteryWheel0");

            // Variant 1 is built the same way, with the _1 paths, index 1 and its own id and
            // metadata. Because it shares SectorWheelRotationAnimationProvider, its wheel spin
            // settings match the other variants.
            builder.Register(r =>
                new Episodes2WheelBonusConfiguration(
                    "FeatureTopMostHolder",
                    "episodes2_wheel_bonus_1",
                    new[] {
                        Episodes2WheelBonusConstants.Episodes2WheelBonusResourcePath1,
                        Episodes2WheelBonusConstants.EndPopupResourcePath1
                    },
                    1,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        Episodes2WheelBonusConstants.SectorWheelRotationAnimationProvider,
                        "BRITEVEX.BonusGame"),
                    () =>
                        new Episodes2WheelBonusInputProcessor(),
                    r.Resolve<IBonusGameSoundSwitcher>(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "HighLifeMysteryWheel1");

            // Variant 2 is built the same way. When editing, keep the id string, the path pair,
            // the index and the metadata digit in step, because nothing here checks that they
            // match.
            builder.Register(r =>
                new Episodes2WheelBonusConfiguration(
                    "FeatureTopMostHolder",
                    "episodes2_wheel_bonus_2",
                    new[] {
                        Episodes2WheelBonusConstants.Episodes2WheelBonusResourcePath2,
                        Episodes2WheelBonusConstants.EndPopupResourcePath2
                    },
                    2,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        Episodes2WheelBonusConstants.SectorWheelRotationAnimationProvider,
                        "BRITEVEX.BonusGame"),
                    () =>
                        new Episodes2WheelBonusInputProcessor(),
                    r.Resolve<IBonusGameSoundSwitcher>(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "HighLifeMysteryWheel2");
        }
    }
}
