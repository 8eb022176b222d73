/*
 * Configures the wheel free-spins bonus for the Rapid Chili scene. It supplies only the asset tag
 * and scene path, and keeps the base action builder with the external wheel win animation off.
 */
using BonusGame.Api.Model.Dto.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Configurations
{
    public class RapidChiliWheelBonusConfiguration : FreeSpinsWheelBonusConfiguration
    {
        public RapidChiliWheelBonusConfiguration(IEventBusPublisher eventBusPublisher, global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(eventBusPublisher, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }

        public override string AssetTag => "rapid_chili_wheel_bonus";

        /// <summary>
        /// The base class loads this scene and prefixes every object id in the mapping with it, so
        /// the scene must contain all the ids listed in the constants.
        /// </summary>
        public override string MiniGameResourcePath => "MultiWheel/RapidChili/game/scene@.object";
    }
}
