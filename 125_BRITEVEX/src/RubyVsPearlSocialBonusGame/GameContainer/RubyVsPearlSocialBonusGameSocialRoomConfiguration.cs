/*
 * Configures the Ruby vs Pearl social bonus room with fixed flags and tags, and a factory method
 * that builds its mini-game container. GetSocialBonusMiniGameContainer first makes a mini-game set
 * from four in-room object paths, an id mapping, a data builder, an action builder and a one-click
 * input processor. It then wraps the set in a container with a scene provider and attaches action
 * factories built on the injected event bus publisher. Each call builds a new container, and the
 * publisher is the only state kept.
 */
using System;
using EventBus;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data.Models;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Controller;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    public class RubyVsPearlSocialBonusGameSocialRoomConfiguration : ISocialBonusConfiguration, IDisposable
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public RubyVsPearlSocialBonusGameSocialRoomConfiguration(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public bool ShowUserPanel => false;

        /// <summary>
        /// These constant strings are what this room reports as its holder id and asset tag;
        /// changing them changes what callers receive.
        /// </summary>
        public string HolderId => "holder_bonusGame";

        public string AssetsTag => "ruby_vs_pearl_social_bonus";

        public IMiniGameContainer<ISocialBonusData, ISocialBonusData> GetSocialBonusMiniGameContainer()
        {
            // The "{0}" strings are composite-format patterns; formatted with 3 they give "item_3"
            // and "interact_item_3", while "social_bonus_room" has no slot.
            var miniGameSetInRoom =
                new MiniGameSet<ISocialBonusData, ISocialBonusData, RubyVsPearlSocialBonusGameStartModel,
                    RubyVsPearlSocialBonusGameClickModel>
                (
                    0,
                    new[]
                    {
                        // inroom
                        "SocialLiftModule/Bonus/game/items.object",
                        "SocialLiftModule/Bonus/game/bonusGameRoom.object",
                        "SocialLiftModule/Bonus/game/ceaseFireGameRoom.object",
                        "SocialLiftModule/Bonus/game/retriggerGameRoom.object"
                    },
                    ResourceMappingUtils.ParseDictionary(
                        RubyVsPearlSocialBonusGameConstants.InRoomIdMapping()),
                    new RubyVsPearlSocialBonusGameDataBuilder(null),
                    new RubyVsPearlSocialBonusGameInRoomActionBuilder(),
                    new MiniGameOneClickInputProcessor<RubyVsPearlSocialBonusGameStartModel,
                        RubyVsPearlSocialBonusGameClickModel>(
                        "item_{0}",
                        "social_bonus_room",
                        "interact_item_{0}"
                    )
                );

            // The container holds only the in-room set, paired with a new scene provider.
            var miniGameContainer =
                new MiniGameContainer<ISocialBonusData, ISocialBonusData, RubyVsPearlSocialBonusGameStartModel,
                    RubyVsPearlSocialBonusGameClickModel>(miniGameSetInRoom, new RubyVsPearlSceneProvider());

            // The event bus publisher from the constructor is handed on here, so action factories
            // can publish events for the "BRITEVEX.SocialBonus" scope.
            var actionFactories = new BonusGameActionFactoryContainerProvider(_eventBusPublisher,
                null, "BRITEVEX.SocialBonus", null, null);
            // The provider is attached before the container is returned, so callers receive a
            // container already wired to the action factories.
            miniGameContainer.SetActionFactoryContainerProvider(actionFactories);

            return miniGameContainer;
        }

        /// <summary>
        /// There is nothing to release: the publisher comes in through the constructor and is not
        /// created here, and no other resources are held.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
