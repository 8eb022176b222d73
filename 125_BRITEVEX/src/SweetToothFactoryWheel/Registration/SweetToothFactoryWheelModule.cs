/*
 * Registers the wheel bonus configuration with Autofac twice as IBonusGameConfiguration. Both
 * registrations build configurations the same way. Each gets a new scene provider and a new action
 * factory container provider, built from the resolved event bus publisher and the shared rotation
 * animation table. Each also gets a lambda that creates input processors, plus the bonus game
 * service, execution strategies, scene factory and animation player factory resolved from the
 * container. The registrations differ only in their type metadata, and both carry skinId 502.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model;
using BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.ActionFactoryContainerProvider;

namespace BRITEVEX.SweetToothFactoryWheel.Registration
{
    public class SweetToothFactoryWheelModule : IModuleBootstrapper
    {
        public void Register(global::Autofac.ContainerBuilder builder)
        {
            // No lifetime is set here, so Autofac's default applies: the delegate runs on each
            // resolve and builds a new configuration with its own providers.
            builder.Register(r =>
                    new SweetToothFactoryWheelBonusConfiguration(
                        miniGameSceneProvider: new MiniGameSceneProvider(),
                        actionFactory: new SweetToothBonusGameActionFactoryContainerProvider(
                                eventBusPublisher: r.Resolve<global::EventBus.IEventBusPublisher>(),
                                sectorWheelRotationAnimationProviders: SweetToothFactoryWheelConstants.SectorWheelRotationAnimationProvider),
                        inputProcessorFactory:
                        () => new SweetToothWheelBonusInputProcessor(),
                        bonusGameServiceApi: r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                        executionStrategies: r.Resolve<global::SF.Common.Utils.IExecutionStrategies>(),
                        sceneFactory: r.Resolve<global::ContentSystem.Scenes.SceneFactory>(),
                        animationPlayerFactory: r.Resolve<global::BRITEVEX.BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "SweetToothFactoryMissionSelectorWheelWithoutSkipX")
                .WithMetadata("skinId", 502);
            // Built the same way as the registration above; because both share skinId 502, only
            // the type metadata value tells the two apart.
            builder.Register(r =>
                    new SweetToothFactoryWheelBonusConfiguration(
                        miniGameSceneProvider: new MiniGameSceneProvider(),
                        actionFactory: new SweetToothBonusGameActionFactoryContainerProvider(
                                eventBusPublisher: r.Resolve<global::EventBus.IEventBusPublisher>(),
                                sectorWheelRotationAnimationProviders: SweetToothFactoryWheelConstants.SectorWheelRotationAnimationProvider),
                        inputProcessorFactory:
                        () => new SweetToothWheelBonusInputProcessor(),
                        bonusGameServiceApi: r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                        executionStrategies: r.Resolve<global::SF.Common.Utils.IExecutionStrategies>(),
                        sceneFactory: r.Resolve<global::ContentSystem.Scenes.SceneFactory>(),
                        animationPlayerFactory: r.Resolve<global::BRITEVEX.BonusGame.Controller.IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "SweetToothFactoryMissionSelectorWheel")
                .WithMetadata("skinId", 502);
        }
    }
}
