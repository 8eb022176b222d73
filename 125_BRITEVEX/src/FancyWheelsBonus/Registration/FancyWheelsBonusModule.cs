/*
 * Registers the FancyWheels bonus configuration with Autofac as an IBonusGameConfiguration, tagged
 * with metadata that lists the game type names it serves.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.FancyWheelsBonus.Configurations;

namespace BRITEVEX.FancyWheelsBonus.Registration
{
    public class FancyWheelsBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // No lifetime is set, so Autofac's default builds a new configuration per resolution,
            // along with a new scene provider and action factory provider. The action factory
            // provider is built from the resolved event bus publisher and the wheel rotation
            // animation provider constant. The input processor is passed as a lambda, so every
            // call yields a new FancyWheelsInputProcessor.
            builder.Register(r => new FancyWheelsConfiguration("get_me_a_story_fancy_wheels_bonus", new[] { "MultiWheel/FancyWheels/game/scene@.object" }, miniGameSceneProvider:new MinigameCore.Implementation.MiniGameSceneProvider(), actionFactory:new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusPublisher>(), BonusGameContainer.FancyWheelsConstants.SectorWheelRotationAnimationProvider, "BRITEVEX.BonusGame", null, null),
                inputProcessorFactory: () => new BonusGameContainer.FancyWheelsInputProcessor(), bonusGameSoundSwitcher: r.Resolve<IBonusGameSoundSwitcher>(), bonusGameServiceApi: r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(), executionStrategies: r.Resolve<SF.Common.Utils.IExecutionStrategies>(), sceneFactory: r.Resolve<ContentSystem.Scenes.SceneFactory>(), animationPlayerFactory: r.Resolve<BonusGame.Controller.IBonusGameAnimationPlayerFactory>())).As<BonusGame.Contracts.IBonusGameConfiguration>().WithMetadata("types", new[] { "FancyWheels", "FancyWheels_mfe" });
        }
    }
}
