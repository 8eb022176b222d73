/*
 * Configures the wheel bonus for the Smokin Rapid scene. Besides the asset tag and scene path, it
 * replaces the base action builder with SmokinRapidWheelBonusActionBuilder, which also receives a
 * super free spins flag. The flag is false here and true in the SuperFs subclass, so one scene
 * serves both the regular and the super variant.
 */
using BonusGame.Api.Model.Dto.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Builders;
using BRITEVEX.WheelFreeSpins.BonusGameContainer.Models;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Configurations
{
    public class SmokinRapidWheelBonusConfiguration : FreeSpinsWheelBonusConfiguration
    {
        public SmokinRapidWheelBonusConfiguration(IEventBusPublisher eventBusPublisher, global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(eventBusPublisher, bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
        }
        public override string AssetTag => "smokin_rapid_wheel_bonus";

        public override string MiniGameResourcePath => "MultiWheel/SmokinRapid/game/scene@.object";

        /// <summary>
        /// Virtual and read only inside GetActionBuilder, so overriding it is enough to switch the
        /// builder into super free spins mode.
        /// </summary>
        public virtual bool IsSuperFs => false;

        /// <summary>
        /// Still passes IsWithExternalWheelWinAnimation, so the base flag, false unless overridden,
        /// reaches this builder too.
        /// </summary>
        protected override IMinigameActionBuilder<FreeSpinsWheelBonusStartModel, FreeSpinsWheelBonusClickModel> GetActionBuilder()
        {
            return new SmokinRapidWheelBonusActionBuilder(IsWithExternalWheelWinAnimation, IsSuperFs);
        }
    }
}
