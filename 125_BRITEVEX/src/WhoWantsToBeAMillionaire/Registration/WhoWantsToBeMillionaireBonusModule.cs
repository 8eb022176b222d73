/*
 * Registers one bonus-game configuration per game-type key with Autofac and tags each registration
 * with "type" metadata naming that key, so a consumer can pick the configuration for a given game.
 * Register passes each settings object together with its three keys to RegisterBonuses. That
 * method loops over the keys and registers a lambda for each one, which builds a full
 * WhoWantsToBeMillionaireConfiguration from the container whenever it is resolved.
 */
using Autofac;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MinigameCore.Implementation.BonusGame;
using BRITEVEX.MinigameCore.Implementation.Flow;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Dto;
using BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer.Settings;

namespace BRITEVEX.WhoWantsToBeAMillionaire.Registration
{
    public class WhoWantsToBeMillionaireBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterBonuses(builder, new MirrorMeIfYouCanBonusSettings(), "MirrorMeIfYouCan", "MirrorMeIfYouCanSlotoQuest", "MirrorMeIfYouCan_mfe");
            RegisterBonuses(builder, new MeduzaMagic2BonusSettings(), "MedusaMagicMirror", "MedusaMagicMirrorSlotoQuest", "MedusaMagicMirror_mfe");
        }

        /// <summary>
        /// Every key registered in one call shares the same settings instance. Only the
        /// configuration object is built per key and per resolution.
        /// </summary>
        private static void RegisterBonuses(ContainerBuilder builder, IWhoWantsToBeMillionaireSettings settings, params string[] gameTypes)
        {
            foreach (var gameType in gameTypes)
            {
                // A lambda registration has no lifetime set, so Autofac builds a new
                // configuration, scene provider and action-factory provider on every resolve. The
                // input processor is passed as a factory, so the configuration can create new
                // processors itself.
                builder.Register(r => new WhoWantsToBeMillionaireConfiguration(
                        settings,
                        new MiniGameSceneProvider(),
                        new BonusGameActionFactoryContainerProvider(
                            r.Resolve<IEventBusPublisher>()),
                        () => new WhoWantsToBeMillionaireInputProcessor(),
                        r.Resolve<global::BonusGame.Api.Service.V1.IBonusGameServiceV1Api>(),
                        r.Resolve<IExecutionStrategies>(),
                        r.Resolve<SceneFactory>(),
                        r.Resolve<IBonusGameAnimationPlayerFactory>()
                    ))
                    .As<IBonusGameConfiguration>()
                    .WithMetadata("type", gameType);
            }
        }
    }
}
