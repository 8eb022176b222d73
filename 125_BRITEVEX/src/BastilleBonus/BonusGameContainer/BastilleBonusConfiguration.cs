/*
 * Supplies this bonus game's setup to the bonus game framework: its holder id, its asset tag, no
 * background and the container that runs it. GetBonusGameContainer combines the game id, the
 * resource paths, the resource id mapping, a data builder for the given bonus data, a new action
 * builder and an input processor into one mini game set. It then gives the container an action
 * factory provider built from the event bus publisher.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using ContentSystem.Scenes;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BastilleBonus.BonusGameContainer.Models;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using System.Collections.Generic;

namespace BRITEVEX.BastilleBonus.BonusGameContainer
{
    public class BastilleBonusConfiguration : BonusGameConfigurationV1Base
    {
        /// <summary>
        /// Kept only to build the action factory provider in GetBonusGameContainer.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;

        public BastilleBonusConfiguration(IEventBusPublisher eventBusPublisher,
            IBonusGameServiceV1Api bonusGameServiceApi,
            IExecutionStrategies executionStrategies,
            SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public override string HolderId
        {
            get
            {
                return "holder_puppyGame";
            }
        }

        public override string AssetTag
        {
            get
            {
                return BastilleBonusConstants.AssetTag;
            }
        }

        public override MfeBackgroundDto MfeDescription
        {
            get
            {
                return MfeBackgroundConstants.None;
            }
        }

        /// <summary>
        /// Each call creates a new BastilleBonusActionBuilder, so that builder's voice-over flag
        /// and random generator belong to this container alone.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer
            (BonusGameData bonusGameData, object additionalInfo)
        {
            MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                    BastilleBonusStartModel, BastilleBonusClickModel> miniGameContainer =
                new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                    BastilleBonusStartModel, BastilleBonusClickModel>(
                    new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                        BastilleBonusStartModel, BastilleBonusClickModel>(
                        BastilleBonusConstants.BonusGameId, BastilleBonusConstants.BonusResourcePaths,
                        GetResourceIdMapping(), new BastilleBonusDataBuilder(bonusGameData, additionalInfo), new BastilleBonusActionBuilder(),
                        new BastilleBonusInputProcessor()));

            // The provider is set on the container before it is returned; its second argument is
            // passed as null.
            var providerConfig = new BonusGameActionFactoryContainerProvider(
                _eventBusPublisher,
                null,
                "BRITEVEX.BonusGame");

            miniGameContainer.SetActionFactoryContainerProvider(providerConfig);
            return miniGameContainer;
        }

        /// <summary>
        /// Builds the mapping from BastilleBonusConstants.BonusResourceIdMapping on every call,
        /// through ResourceMappingUtils.ParseDictionary.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(BastilleBonusConstants.BonusResourceIdMapping);
        }
    }
}
