/*
 * Registers the Molezilla bonus with Autofac as ISocialBonusConfiguration twice, once per settings
 * entry. Each registration is tagged with "socialBonusType" metadata set to the entry's GameId, so
 * consumers can pick one. The two entries use different ids and scene files.
 */
using Autofac;
using SF.Common.Network;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.Tutorial.Service;

namespace BRITEVEX.MolezillaSocialBonusGame.Registration {
    public class MolezillaSocialBonusGameModule : IModuleBootstrapper {
        public void Register(ContainerBuilder builder) {
            RegisterBonus(builder, 
                new SocialBonusRegistrationSettings("molezilla", "molezilla_social_bonus",
                    "SocialLiftModule/Bonus/game/game_1/scene@.object", string.Empty, false),
                new SocialBonusRegistrationSettings("molezillaSocialRoom", "molezilla_social_bonus",
                    "SocialLiftModule/Bonus/game/game_1/bonusGameRoom.object", "holder_bonusGame", true));
        }

        private void RegisterBonus(ContainerBuilder builder, params SocialBonusRegistrationSettings[] bonusSettings) {
            // Each resolution builds a new configuration with its own Random, scene provider and
            // action factory container provider, which receives the entry's InRoom flag. The input
            // processor is passed as a factory, so each call of it yields a new stub processor.
            bonusSettings.Each(settings => builder.Register(r => new MolezillaSocialBonusGameConfiguration(
                    r.Resolve<ITutorialService>(),
                    r.Resolve<IGameSession>(),
                    new MiniGameSceneProvider(),
                    new SocialBonusGameActionFactoryContainerProvider(
                        r.Resolve<EventBus.IEventBusService>(), r.Resolve<IWebImageLoader>(),
                        r.Resolve<IGamerSettings>(), settings.InRoom),
                    () =>
                        new StubSocialBonusInputProcessor<MolezillaSocialBonusGameStartModel,
                            MolezillaSocialBonusGameClickModel>(), new System.Random(), settings)).As<ISocialBonusConfiguration>()
                .WithMetadata("socialBonusType", settings.GameId));
        }
    }
}
