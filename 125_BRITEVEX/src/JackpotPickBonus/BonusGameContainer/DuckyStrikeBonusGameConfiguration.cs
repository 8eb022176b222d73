/*
 * Configures the ducky-strike jackpot pick bonus by overriding the V1 bonus-game configuration
 * base. Only the event bus publisher is kept here; the other dependencies go to the base.
 * GetBonusGameContainer builds a MiniGameSet from the DuckyStrike scene, its resource-ID mapping,
 * a duckystrikes-keyed data builder, an action builder and a multi-click input processor. The
 * method wraps the set in a MiniGameContainer that logs actions through the publisher. Fixed
 * overrides supply the holder, asset tag and background.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.JackpotPickBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using System.Collections.Generic;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer
{
    public class DuckyStrikeBonusGameConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Read in GetBonusGameContainer only, as the publisher handed to the action factory
        /// provider.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        public DuckyStrikeBonusGameConfiguration(IEventBusPublisher eventBusPublisher,
                                                 IBonusGameServiceV1Api bonusGameServiceApi,
                                                 IExecutionStrategies executionStrategies,
                                                 SceneFactory sceneFactory,
                                                 IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId
        {
            get { return "FeatureTopMostHolder"; }
        }

        public override string AssetTag
        {
            // This tag is the only property value that separates this configuration from the other
            // pick bonuses.
            get { return "ducky_strike_jackpot_bonus_game"; }
        }

        public override MfeBackgroundDto MfeDescription
        {
            get { return MfeBackgroundConstants.None; }
        }

        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            // Unescaped, the pattern is \"(duckystrikes.*\d)\"+\s*:\s*([0-9.]+). It takes a quoted
            // key starting with duckystrikes and ending in a digit, then the number after the
            // colon. For example, "duckystrikes4": 3 gives duckystrikes4 and 3. The action builder
            // here gets 400, whereas the other three configurations pass 1200; the input processor
            // receives the item_{0} template and the name game.
            var set = new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(0,
                                                                                   new[]
                                                                                   {
                                                                                        "JackpotPickBonus/DuckyStrike/game/scene@.object"
                                                                                   },
                                                                                   GetResourceIdMapping(),
                                                                                   new JackpotPickBonusGameDataBuilder("\\\"(duckystrikes.*\\d)\\\"+\\s*:\\s*([0-9.]+)",
                                                                                                                       JackpotPickBonusGameConstants.DuckyStrikeRewardIdToWinTypeMap,
                                                                                                                       bonusGameData),
                                                                                    new JackpotPickBonusGameActionBuilder(400),
                                                                                    new MiniGameMultiClickInputProcessor<JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>("item_{0}", "game"));

            // Actions are logged to the event bus under the BRITEVEX.BonusGame tag.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame");

            // Setting the provider before returning means the caller gets a container already tied
            // to the event bus.
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, JackpotPickBonusGameStartModel, JackpotPickBonusGameClickModel>(set);
            container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return container;
        }

        /// <summary>
        /// Builds a new dictionary on every call from the mapping for the scene path used in
        /// GetBonusGameContainer, so both path strings must be changed together.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(
               JackpotPickBonusGameConstants.BonusResourceIdMapping("JackpotPickBonus/DuckyStrike/game/scene@.object")
            );
        }
    }
}
