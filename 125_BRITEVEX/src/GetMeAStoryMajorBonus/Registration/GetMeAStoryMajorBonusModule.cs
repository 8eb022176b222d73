/*
 * Registers the bonus configuration with Autofac as an IBonusGameConfiguration carrying "type"
 * metadata set to "GetMeAStoryRoyalSpins", which lets metadata-aware resolution tell it apart from
 * other configurations. The registration lambda runs at resolve time. Each resolution therefore
 * creates a new scene provider and a new action factory container provider, which is bound to the
 * event bus publisher and the sector wheel animation provider. The other services are resolved
 * from the container, and the input processor comes from a lambda that returns a new instance on
 * every call.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer;
using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.InputProcessor;
using BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using EventBus;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using SF.Common.Utils;

namespace BRITEVEX.GetMeAStoryMajorBonus.Registration
{
    public class GetMeAStoryMajorBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(r => new GetMeAStoryMajorBonusConfiguration(
                    new MiniGameSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>(),
                        GetMeAStoryMajorBonusConstants.SectorWheelRotationAnimationProvider,
                        "BRITEVEX.BonusGame"),
                    () => new GetMeAStoryMajorBonusInputProcessor(),
                    r.Resolve<IBonusGameServiceV1Api>(),
                    r.Resolve<IExecutionStrategies>(),
                    r.Resolve<SceneFactory>(),
                    r.Resolve<IBonusGameAnimationPlayerFactory>()
                ))
                .As<IBonusGameConfiguration>()
                .WithMetadata("type", "GetMeAStoryRoyalSpins");
        }
    }
}
