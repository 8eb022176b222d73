/*
 * Registers two bonus-game configurations that share one configuration class but differ in holder
 * name, asset id, scene object paths and two boolean flags. Both are exposed as
 * IBonusGameConfiguration, so a consumer tells them apart only through the "types" metadata array
 * attached to each. The configurations receive their collaborators, such as the event publisher,
 * sound switcher, service API, execution strategies, scene factory and animation player factory,
 * from the container at resolve time.
 */
using Autofac;
using EventBus;
using EventBus.Events.Data;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.EiffelTowerBonus.BonusGameContainer;
using BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models;
using BRITEVEX.EiffelTowerBonus.Contracts;
using ContentSystem.Scenes;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BonusGame.Api.Service.V1;

namespace BRITEVEX.EiffelTowerBonus.Registration
{
    public class EiffelTowerModule : IModuleBootstrapper
    {

        public void Register(Autofac.ContainerBuilder builder)
        {
            // The lambda has no lifetime set, so Autofac's default applies and every resolve
            // builds a new configuration with its own scene provider and action-factory provider.
            // The input processor is passed as a factory delegate, so the configuration gets a
            // fresh processor each time it invokes it. This entry answers to the metadata types
            // "EiffelTower" and "EiffelTower_mfe".
            builder.Register(r => new EiffelTowerBonusConfiguration(
               "holder_puppyGame",
               "eiffel_tower_bonus",
               "PickLines/EiffelTower/game/scene@.object",
               "PickLines/EiffelTower/game/scene_start@.object",
               "PickLines/EiffelTower/game/scene_end@.object",
               false,
               true,
               new MiniGameSceneProvider(),
               new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>()),
               () => new EiffelTowerBonusInputProcessor(),
               r.Resolve<IBonusGameSoundSwitcher>(),
               r.Resolve<IBonusGameServiceV1Api>(),
               r.Resolve<IExecutionStrategies>(),
               r.Resolve<SceneFactory>(),
               r.Resolve<IBonusGameAnimationPlayerFactory>())
                
            ).As<IBonusGameConfiguration>().WithMetadata("types", new[] { "EiffelTower", "EiffelTower_mfe" });
            
            // Same wiring as above but for the "GoingOut" and "GoingOut_mfe" types, with its own
            // holder, asset id and scene paths and with the two boolean flags swapped.
            builder.Register(r => new EiffelTowerBonusConfiguration(
                    "FeatureTopMostHolder",
                    "going_out_bonus",
                    "PickLines/GoingOutBonus/game/scene@.object",
                    "PickLines/GoingOutBonus/game/scene_start@.object",
                    "PickLines/GoingOutBonus/game/scene_end@.object",
                    true,
                    false,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>()),
                    () => new EiffelTowerBonusInputProcessor(),
                    r.Resolve<IBonusGameSoundSwitcher>(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>())

            ).As<IBonusGameConfiguration>().WithMetadata("types", new[] { "GoingOut_mfe", "GoingOut" });
        }
    }
}
