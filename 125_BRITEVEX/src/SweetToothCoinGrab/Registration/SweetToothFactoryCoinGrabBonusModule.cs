/*
 * Registers the coin-grab bonus configuration with Autofac as an IBonusGameConfiguration, tagged
 * with "type" and "skinId" metadata so a consumer can pick it among other configurations. The
 * lambda passes a fixed asset tag and game id, a new scene provider, and an action factory
 * provider built on the resolved event bus publisher. It also resolves the bonus game service,
 * execution strategies, scene factory and animation player factory. The input processor is given
 * as a factory, so each call makes a new processor.
 */
using Autofac;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using ContentSystem;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Builders;
using BRITEVEX.SweetToothCoinGrab.BonusGameContainer.Models;
using BonusGame.Api.Service.V1;

namespace BRITEVEX.SweetToothCoinGrab.Registration
{
    public class SweetToothFactoryCoinGrabBonusModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // No lifetime is specified, so under Autofac's default every resolve builds a new
            // configuration; the value 502 is passed as the game id and repeated as the skinId
            // metadata, so both must change together.
            builder.Register(
                r => new SweetToothFactoryCoinGrabBonusConfiguration(r.Resolve<IEventBusPublisher>(),
                    "sweet_tooth_factory_coin_grab", 502,
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>()),
                    () => new BonusGameContainer.InputProcessor.SweetToothFactoryCoinGrabBonusInputProcessor(), r.Resolve<IBonusGameServiceV1Api>(), r.Resolve<IExecutionStrategies>(), r.Resolve<SceneFactory>(), r.Resolve<IBonusGameAnimationPlayerFactory>()))
                .As<IBonusGameConfiguration>().WithMetadata("type", "SweetToothFactoryCoinGrab").WithMetadata("skinId", 502);
        }
    }
}
