/*
 * Registers the heads-or-tails bonus game with the bonus game framework. It fixes the holder id
 * and asset tag, sets no background, and provides a factory for the minigame container. The
 * container combines the game's resource paths and parsed id mapping with a data builder fed the
 * bonus game data, an action builder and an input processor. An action factory provider built
 * around the injected event bus publisher is then attached.
 */
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.HeadsOrTailsBonus.BonusGameContainer
{
    public class HeadsOrTailsConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Kept only so each container built below can get a provider that uses this publisher.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;
        
        public HeadsOrTailsConfiguration(IEventBusPublisher eventBusPublisher, IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory) :
            base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId => "FeatureTopMostHolder";

        public override string AssetTag => "heads_or_tails_flippin_naughty";

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// Each call creates new builders, so the action builder's coin values, choice and win
        /// counts start empty for every container.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(global::BonusGame.Api.Model.Dto.BonusGameData bonusGameData, object additionalInfo)
        {
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, 
                HeadsOrTailsBonus.BonusGameContainer.Models.HeadsOrTailsStartModel, 
                HeadsOrTailsBonus.BonusGameContainer.Models.HeadsOrTailsClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                    HeadsOrTailsBonus.BonusGameContainer.Models.HeadsOrTailsStartModel,
                    HeadsOrTailsBonus.BonusGameContainer.Models.HeadsOrTailsClickModel>(
                    0,
                    HeadsOrTailsConstants.BonusResourcePaths,
                    BRITEVEX.AnimationBuilder.Implementation.ResourceMappingUtils.ParseDictionary(HeadsOrTailsConstants.BonusResourceIdMapping),
                    new HeadsOrTailsDataBuilder(bonusGameData),
                    new HeadsOrTailsActionBuilder(),
                    new HeadsOrTailsInputProcessor()),
                null);

            // Attached after construction rather than passed to the constructor, and wraps the
            // same publisher together with the "BRITEVEX.BonusGame" name.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame");
            container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);
            return container;
        }
    }
}
