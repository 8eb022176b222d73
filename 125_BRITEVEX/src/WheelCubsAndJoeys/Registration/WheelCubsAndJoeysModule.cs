/*
 * Registers the Cubs and Joeys wheel bonus configuration with Autofac as an
 * IBonusGameConfiguration, with the metadata key "type" set to "CubsAndJoeysWheel" so consumers
 * can select it by that value. The registration lambda resolves the shared services from the
 * container. It creates the game's own parts directly: the scene provider, the action factory
 * provider that carries the wheel rotation animation provider, and the input processor factory. No
 * lifetime is given, so under Autofac's default each resolution runs the lambda again and builds
 * new providers.
 */
using BRITEVEX.AutofacExtensions;
using Autofac;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer;
using EventBus;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.InputProcessor;
using BonusGame.Api.Service.V1;
using SF.Common.Utils;
using ContentSystem.Scenes;
using BRITEVEX.BonusGame.Controller;

namespace BRITEVEX.WheelCubsAndJoeys.Registration
{
    public class WheelCubsAndJoeysModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The asset tag "wheel_cubs_and_joeys" and the second currency are fixed here. The
            // input processor is passed as a lambda, so each container the configuration builds
            // gets a newly created processor rather than a shared one.
            builder.Register(r =>
                 new CubsAndJoeysWheelBonusConfiguration("wheel_cubs_and_joeys",
                                                         r.Resolve<ISecondCurrencyBalanceService>(),
                                                         CurrencyId.SecondCurrency,
                                                         new MiniGameSceneProvider(),
                                                         new BonusGameActionFactoryContainerProvider(
                                                             r.Resolve<IEventBusPublisher>(),
                            CubsAndJoeysWheelBonusConstants.SectorWheelRotationAnimationProvider),
                                                         () => new CubsAndJoeysWheelBonusInputProcessor(),
                                                         r.Resolve<IBonusGameServiceV1Api>(),
                                                         r.Resolve<IExecutionStrategies>(),
                                                         r.Resolve<SceneFactory>(),
                                                         r.Resolve<IBonusGameAnimationPlayerFactory>()))
                   .As<IBonusGameConfiguration>()
                   .WithMetadata("type", "CubsAndJoeysWheel");
        }
    }
}
