/*
 * Registers four booster bonus configurations with Autofac. Each is exposed as
 * IBonusGameConfiguration and told apart by its "type" metadata value. Each registration sets an
 * asset tag, one resource path constant, a sector type and a booster id, and the id also picks the
 * resource-id mapping inside the configuration. The service API, execution strategies, scene
 * factory, animation player factory and event bus publisher are resolved from the container when
 * the lambda runs. The scene provider, the action factory container provider and the input
 * processor lambda are created anew for each configuration built. Metadata names count from one
 * while tags and ids count from zero: "GetMeAStoryBooster1" maps to id 0.
 */
using Autofac;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BoosterBonus.BonusGameContainer;
using BRITEVEX.BoosterBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.BoosterBonus.Configurations;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.BoosterBonus.Registration
{
    public class BoosterBonusModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // First booster: text sector type, id 0; its input processor lambda returns a new
            // processor on each call.
            builder.Register(r => new BoosterBonusConfiguration(
                    "get_me_a_story_booster_bonus_0",
                    new[] {BoosterBonusBonusConstants.GetMeAStoryBoosterResourcePath0},
                    SectorTypeMode.TextType,
                    0,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(
                        r.Resolve<IEventBusPublisher>(), BoosterBonusBonusConstants.SectorWheelRotationAnimationProvider),
                    () => new BoosterBonusInputProcessor(),
                    r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<ContentSystem.Scenes.SceneFactory>(),
                    r.Resolve<BRITEVEX.BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "GetMeAStoryBooster1");

            // Second booster: state sector type, id 1, the second resource path and metadata
            // "GetMeAStoryBooster2".
            builder.Register(r => new BoosterBonusConfiguration(
                    "get_me_a_story_booster_bonus_1",
                    new []{BoosterBonusBonusConstants.GetMeAStoryBoosterResourcePath1},
                    SectorTypeMode.StateType,
                    1,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(
                    r.Resolve<IEventBusPublisher>(), BoosterBonusBonusConstants.SectorWheelRotationAnimationProvider),
                    () => new BoosterBonusInputProcessor(),
                    r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<ContentSystem.Scenes.SceneFactory>(),
                    r.Resolve<BRITEVEX.BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "GetMeAStoryBooster2");

            // Third booster: state sector type like the second, but id 2 and its own path and tag.
            builder.Register(r => new BoosterBonusConfiguration(
                    "get_me_a_story_booster_bonus_2",
                    new[] {BoosterBonusBonusConstants.GetMeAStoryBoosterResourcePath2},
                    SectorTypeMode.StateType,
                    2,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(
                        r.Resolve<IEventBusPublisher>(), BoosterBonusBonusConstants.SectorWheelRotationAnimationProvider),
                    () => new BoosterBonusInputProcessor(),
                    r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<ContentSystem.Scenes.SceneFactory>(),
                    r.Resolve<BRITEVEX.BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "GetMeAStoryBooster3");

            // Fourth booster uses the subclass, so only its action builder differs; it goes back
            // to the text sector type with id 3.
            builder.Register(r => new FourthBoosterBonusConfiguration(
                    "get_me_a_story_booster_bonus_3",
                    new []{BoosterBonusBonusConstants.GetMeAStoryBoosterResourcePath3},
                    SectorTypeMode.TextType,
                    3,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(
                    r.Resolve<IEventBusPublisher>(), BoosterBonusBonusConstants.SectorWheelRotationAnimationProvider),
                    () => new BoosterBonusInputProcessor(),
                    r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<ContentSystem.Scenes.SceneFactory>(),
                    r.Resolve<BRITEVEX.BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "GetMeAStoryBooster4"); 
        }
    }
}
