/*
 * Configures the wheel bonus for the Despicable Wolf scene under the Wolf 3 asset tag. It is the
 * configuration here that turns on the external wheel win animation, and that flag reaches the
 * default action builder.
 */
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Controller;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Configurations
{
    public class Wolf3WheelBonusConfiguration : FreeSpinsWheelBonusConfiguration
    {
	    public Wolf3WheelBonusConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(eventBusPublisher, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }
        
        public override string AssetTag => "wolf_3_bonus";

        public override string MiniGameResourcePath => "MultiWheel/DespicableWolf/game/scene@.object";

        /// <summary>
        /// The base GetActionBuilder passes this true value to FreeSpinsWheelBonusActionBuilder; no
        /// other override is needed.
        /// </summary>
        protected override bool IsWithExternalWheelWinAnimation => true;
    }
}
