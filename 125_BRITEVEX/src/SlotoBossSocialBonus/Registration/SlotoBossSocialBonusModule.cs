/*
 * Registers the social bonus configurations with Autofac, one per settings object, each exposed as
 * ISocialBonusConfiguration. The metadata key tells the registrations apart, and each registration
 * builds its configuration from services resolved when it is requested.
 */
using Autofac;
using EventBus;
using SF.Common.Network;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.SlotoBossSocialBonus.GameContainer;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.Contracts.Settings;

namespace BRITEVEX.SlotoBossSocialBonus.Registration
{
    public class SlotoBossSocialBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Two game ids are registered, each twice: a standalone scene with an empty holder and
            // inRoom false, and a room scene with the holder_bonusGame holder and inRoom true.
            // Each pair shares its chips state key and machine id.
            RegisterBonus(builder,
                new SlotoBossBonusRegistrationSettings("sloto-boss",
                    "sloto-boss_social_bonus",
                    "SocialLiftModule/Bonus/game/game_2/scene@.object",
                    string.Empty, false, "slotoBoss_0", 515),
                new SlotoBossBonusRegistrationSettings("sloto-boss",
                    "sloto-boss_social_bonus",
                    "SocialLiftModule/Bonus/game/game_2/bonusGameRoom.object",
                    "holder_bonusGame", true, "slotoBoss_0", 515),
                new SlotoBossBonusRegistrationSettings("sloto-boss-sloto-saga",
                    "sloto-boss_social_bonus",
                    "SocialLiftModule/Bonus/game/game_2/scene@.object",
                    string.Empty, false, "slotoBossSQ_0", 11515),
                new SlotoBossBonusRegistrationSettings("sloto-boss-sloto-saga",
                    "sloto-boss_social_bonus",
                    "SocialLiftModule/Bonus/game/game_2/bonusGameRoom.object",
                    "holder_bonusGame", true, "slotoBossSQ_0", 11515)
                );
        }

        private static void RegisterBonus(ContainerBuilder builder, params SlotoBossBonusRegistrationSettings[] bonusSettings)
        {
            // Each settings object gets its own registration lambda that captures that object, so
            // the four registrations stay separate and do not share settings.
            bonusSettings.Each(
                settings => builder.Register(
                        r => new SlotoBossSocialBonusConfiguration(r.Resolve<IBonusGameAnimationPlayerFactory>(),
                            r.Resolve<IGameSession>(),
                            new MiniGameSceneProvider(),
                            new SocialBonusGameActionFactoryContainerProvider(r.Resolve<IEventBusService>(),
                                r.Resolve<IWebImageLoader>(),
                               r.Resolve<IGamerSettings>(),
                            settings.InRoom),
                            () => new GameContainer.InputProcessor.SlotoBossInputProcessor(), settings)
                    )
                    .As<ISocialBonusConfiguration>()
                    .WithMetadata("socialBonusType", settings.InRoom ? $"{settings.GameId}SocialRoom" : settings.GameId)
            );
        }
    }
}
