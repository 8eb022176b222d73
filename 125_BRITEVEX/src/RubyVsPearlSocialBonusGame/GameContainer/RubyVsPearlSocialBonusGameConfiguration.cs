/*
 * Configures the Ruby vs Pearl social bonus minigame for the shared social bonus framework. The
 * base class receives the scene provider, action factory provider and input processor factory.
 * Each call to GetSocialBonusMiniGameContainer assembles a new container from four scene object
 * paths, a parsed in-game id mapping, a data builder bound to the game session and an action
 * builder. The container gets its action factory provider before it is returned.
 */
#region Using Directives

using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data.Models;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Controller;

#endregion

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    public class RubyVsPearlSocialBonusGameConfiguration : SocialBonusGameConfigurationBase<RubyVsPearlSocialBonusGameStartModel, RubyVsPearlSocialBonusGameClickModel>
    {
        /// <summary>
        /// Held only so each new data builder can read the current game session.
        /// </summary>
        private readonly IGameSession _gameSession;
        public RubyVsPearlSocialBonusGameConfiguration(IGameSession gameSession,
                                                       IMiniGameSceneProvider miniGameSceneProvider,
                                                       IActionFactoryContainerProvider actionFactory,
                                                       Func<IInputProcessor<RubyVsPearlSocialBonusGameStartModel, RubyVsPearlSocialBonusGameClickModel>> inputProcessorFactory)
            : base(miniGameSceneProvider, actionFactory, inputProcessorFactory)
        {
            _gameSession = gameSession;
        }

        public override string HolderId => string.Empty;
        public override string AssetsTag => "ruby_vs_pearl_social_bonus";

        /// <summary>
        /// Builds a fresh container on every call, so nothing is cached or shared between callers.
        /// </summary>
        public override IMiniGameContainer<ISocialBonusData, ISocialBonusData> GetSocialBonusMiniGameContainer()
        {
            // The input processor factory is invoked here, once per container build, rather than
            // once in the constructor.
            var liftContainer = new MiniGameContainer<ISocialBonusData, ISocialBonusData, RubyVsPearlSocialBonusGameStartModel, RubyVsPearlSocialBonusGameClickModel>(
                new MiniGameSet<ISocialBonusData, ISocialBonusData, RubyVsPearlSocialBonusGameStartModel, RubyVsPearlSocialBonusGameClickModel>(
                    0,
                    new string[] {
                        "SocialLiftModule/Bonus/game/items.object",
                        "SocialLiftModule/Bonus/game/scene@.object",
                        "SocialLiftModule/Bonus/game/ceaseFire@.object",
                        "SocialLiftModule/Bonus/game/retrigger@.object"
                    },
                    ResourceMappingUtils.ParseDictionary(RubyVsPearlSocialBonusGameConstants.InGameIdMapping()),
                    new RubyVsPearlSocialBonusGameDataBuilder(_gameSession),
                    new RubyVsPearlSocialBonusGameActionBuilder(),
                    InputProcessorFactory()
                ), MiniGameSceneProvider);
            // Set after construction and before returning, so callers never receive a container
            // without its action factories.
            liftContainer.SetActionFactoryContainerProvider(ActionFactory);
            return liftContainer;
        }
    }
}
