/*
 * Registers one PreciousGemstoneBonusConfiguration with Autofac as IBonusGameConfiguration. It is
 * built from fixed strings, a new MiniGameSceneProvider and a new action-factory container
 * provider, plus services taken from the container. Metadata tags it with two type names.
 */
namespace BRITEVEX.PreciousGemstone.Registration
{
    using Autofac;

    using ContentSystem.Scenes;

    using EventBus;

    using global::BonusGame.Api.Service.V1;

    using SF.Common.Utils;

    using BRITEVEX.AutofacExtensions;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.BonusGame.Common.Contracts;
    using BRITEVEX.BonusGame.Contracts;
    using BRITEVEX.BonusGame.Controller;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.MinigameCore.Implementation;
    using BRITEVEX.PreciousGemstone.BonusGameContainer;
    using BRITEVEX.PreciousGemstone.BonusGameContainer.Models;

    public class PreciousGemstoneModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The lambda runs when the registration is resolved, so every r.Resolve call happens
            // then and each of those services must already be registered. The input processor is
            // passed as a delegate, so each call to it creates a new
            // PreciousGemstoneBonusInputProcessor.
            builder.Register(
                     r => new PreciousGemstoneBonusConfiguration(
                         "FeatureTopMostHolder",
                         "precious_gem_stone",
                         "PickBonus/PreciousGems/game/scene@.object",
                         "PickBonus/PreciousGems/game/scene_start@.object",
                         "PickBonus/PreciousGems/game/scene_end@.object",
                         new MiniGameSceneProvider(),
                         new BonusGameActionFactoryContainerProvider(r.Resolve<IEventBusPublisher>(), null, "BRITEVEX.BonusGame", null, null),
                         () => new PreciousGemstoneBonusInputProcessor(),
                         r.Resolve<IBonusGameSoundSwitcher>(),
                         r.Resolve<IBonusGameServiceV1Api>(),
                         r.Resolve<IExecutionStrategies>(),
                         r.Resolve<SceneFactory>(),
                         r.Resolve<IBonusGameAnimationPlayerFactory>()))

                .As<IBonusGameConfiguration>().WithMetadata("types", new[] { "PreciousGemstone_mfe", "PreciousGemstone" });
        }
    }
}
