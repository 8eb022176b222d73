/*
 * Registers the Sweet Tooth prize wheel configuration with Autofac as an IBonusGameConfiguration.
 * The registration lambda runs at resolve time: it creates a new scene provider and a new action
 * factory provider bound to the wheel rotation animation provider, and resolves the remaining
 * services from the container. The input processor delegate creates a new processor each time it
 * is invoked. No lifetime is set, so Autofac's default creates a new configuration on each
 * resolve.
 */
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SweetToothPrizeWheel.BonusGameContainer;
using BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Builders;
using BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model;
using BonusGame.Api.Service.V1;
using Autofac;
using ContentSystem.Scenes;
using EventBus;

namespace BRITEVEX.SweetToothPrizeWheel.Registration
{
    public class SweetToothPrizeWheelModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(r => new SweetToothPrizeWheelBonusConfiguration(
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>(), SweetToothPrizeWheelConstants.SectorWheelRotationAnimationProvider),
                    () => new SweetToothPrizeWheelBonusInputProcessor(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "SweetToothFactoryFinalWheel")
                .WithMetadata("skinId", 502);
        }
    }
}
