/*
 * Registers six free-spins bonus configurations with Autofac, each as an IBonusGameConfiguration
 * tagged with metadata that lists the bonus type names it serves. Each registration pairs an asset
 * tag with a scene resource path. Every factory lambda runs only when Autofac resolves the
 * configuration, and then pulls the shared bonus API, execution strategies, scene factory and
 * animation player factory from the container. Because all six share one service type, a consumer
 * has to select among them by the metadata. Resolving a single IBonusGameConfiguration would
 * return only the last registration.
 */
using Autofac;
using BonusGame.Api.Service;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using Monosyne.Core;
using Newtonsoft.Json;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.ChooseFsModeBonus.HappyRed;
using BRITEVEX.ChooseFsModeBonus.SilverLionCG;
using BRITEVEX.ChooseFsModeBonus.GrandSumo;
using BRITEVEX.ChooseFsModeBonus.HighLifeMystery;
using BRITEVEX.MinigameCore.Implementation;


namespace BRITEVEX.ChooseFsModeBonus.Registration
{
    /// <summary>
    /// Module bootstrapper whose only job is to add the bonus configurations to the container
    /// builder.
    /// </summary>
    public class ChooseFsModeBonusModule : IModuleBootstrapper
    {
        /// <summary>
        /// Adds the six registrations in sequence. Nothing is built until resolve time, so
        /// registration order does not matter for the dependencies, but each resolved service must
        /// be registered somewhere in the container or resolution throws.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            // Uses the generic ChooseFsModeBonusConfiguration with a fresh scene provider and
            // action factory provider per resolve. The input processor is passed as a factory
            // rather than an instance, so every bonus container built from this configuration can
            // get its own processor.
            builder
                .Register(r =>
                    new ChooseFsModeBonusConfiguration("choose_fs_mode_happy_paws",
                        "FreeSpinsGameModule/FreeSpinsGame_5/scene@.object",
                        new MiniGameSceneProvider(),
                        new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusPublisher>()),
                        () => new ChooseFsModeBonusInputProcessor(),
                        r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>().WithMetadata("types", new[]
                {
                    "HappyPawsAnimalSelection", "HappyPawsAnimalSelectionSlotoQuest"
                });
            
            // HappyRed has its own configuration type, which takes the event bus publisher
            // directly and a fixed array of three doubles, 0.5, 1.0 and 2.0. It does not take a
            // scene provider, action factory provider or input processor factory.
            builder
                .Register(r =>
                    new HappyRedBonusConfiguration(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        "choose_fs_mode_happy_red", "FreeSpinsGameModule/FreeSpinsGame_9/scene@.object",
                        new double[] { 0.5, 1.0, 2.0 },
                        r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata(
                    "types",
                    new[] { "HappyRed", "HappyRedSlotoQuest" });
            
            // Reuses the same generic configuration class as the first registration with a
            // different asset tag and scene path. It is tagged with only one type name.
            builder
                .Register(r =>
                    new ChooseFsModeBonusConfiguration("choose_fs_mode_cubs_and_joeys",
                        "FreeSpinsGameModule/FreeSpinsGame_10/scene@.object",
                        new MiniGameSceneProvider(),
                        new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusPublisher>()),
                        () => new ChooseFsModeBonusInputProcessor(),
                        r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>().WithMetadata("types", new[]
                {
                    "CubsAndJoeysAnimalSelection"
                });


            // SilverLion configuration. Its four type names all map to the same asset tag and
            // scene, so they share one presentation.
            builder
                .Register(r =>
                    new SilverLionBonusConfiguration("choose_fs_mode_silver_lion_coin_grab",
                        "FreeSpinsGameModule/FreeSpinsGame_11/scene@.object",
                        new MiniGameSceneProvider(),
                        new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusPublisher>()),
                        () => new ChooseFsModeBonusInputProcessor(),
                        r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>().WithMetadata("types", new[]
                {
                    "SilverLionCoinGrab", "SilverLionCoinGrabSlotoQuest",
                    "SilverLionCoinGrabJuly", "SilverLionCoinGrabJulySlotoQuest"                    
                });

            // The metadata here is keyed "type" with a single string, unlike the "types" arrays
            // used by the other five registrations.
            builder
                .Register(r =>
                    new HighLifeMysteryBonusConfiguration(
                        r.Resolve<EventBus.IEventBusPublisher>(),
                        "choose_fs_mode_high_life_mystery",
                        "FreeSpinsGameModule/FreeSpinsGame_12/scene@.object",
                        r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata(
                    "type",
                    "HighLifeMysteryFreeSpins");
            
            // GrandSumo follows the same constructor shape as the generic and SilverLion
            // configurations, with its own configuration class.
            builder
                .Register(r =>
                    new GrandSumoBonusConfiguration("choose_fs_mode_grand_sumo",
                        "FreeSpinsGameModule/FreeSpinsGame_13/scene@.object",
                        new MiniGameSceneProvider(),
                        new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusPublisher>()),
                        () => new ChooseFsModeBonusInputProcessor(),
                        r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>().WithMetadata("types", new[]
                {
                    "GrandSumoFreeSpins","GrandSumoFreeSpinsSlotoQuest"
                });
        }
    }
}
