/*
 * Registers two social bonus configurations under ISocialBonusConfiguration, told apart by
 * "socialBonusType" metadata "RubyVsPearl" and "RubyVsPearlSocialRoom". The first is built by a
 * lambda from the resolved game session, a new scene provider, an action factory provider around
 * the resolved event bus, and a delegate for input processors. The second is built by Autofac from
 * its constructor.
 */
namespace BRITEVEX.RubyVsPearlSocialBonusGame.Registration
{
    using Autofac;

    using RubyVsPearlSocialBonusGame.GameContainer.Data.Models;

    using BRITEVEX.AutofacExtensions;
    using BRITEVEX.BonusGame.Common;
    using BRITEVEX.Contracts.Session;
    using BRITEVEX.MinigameCore.Contracts;
    using BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer;
    using BRITEVEX.SocialBonus.Common;

    public class RubyVsPearlSocialBonusGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(r =>
            {
                return new RubyVsPearlSocialBonusGameConfiguration(
                    r.Resolve<IGameSession>(),
                    new RubyVsPearlSceneProvider(),
                    new BonusGameActionFactoryContainerProvider(r.Resolve<EventBus.IEventBusService>(), null, "BRITEVEX.SocialBonus", null, null),
                    () =>
                    {
                        // Each call of this delegate creates a new stub input processor for the
                        // start and click models.
                        return new StubSocialBonusInputProcessor<RubyVsPearlSocialBonusGameStartModel, RubyVsPearlSocialBonusGameClickModel>();
                    });
            })
                .As<ISocialBonusConfiguration>().WithMetadata("socialBonusType", "RubyVsPearl");
            builder.RegisterType<RubyVsPearlSocialBonusGameSocialRoomConfiguration>()
                .As<ISocialBonusConfiguration>()
                .WithMetadata("socialBonusType", "RubyVsPearlSocialRoom");
        }
    }
}
