/*
 * Smokin Rapid wheel configuration with IsSuperFs switched on, so the inherited GetActionBuilder
 * passes true to SmokinRapidWheelBonusActionBuilder; scene, asset tag and everything else come
 * from the parent.
 */
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Controller;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Configurations
{
    public class SmokinRapidSuperFsWheelBonusConfiguration : SmokinRapidWheelBonusConfiguration
    {
        /// <summary>
        /// The registration module binds this class to the SuperGM type names under the same skin
        /// ids as the regular class.
        /// </summary>
        public override bool IsSuperFs => true;
        public SmokinRapidSuperFsWheelBonusConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(eventBusPublisher, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }
    }
}
