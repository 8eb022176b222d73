/*
 * Configures the pick bonus for the bonus game framework. It supplies the holder id, the asset tag
 * and an empty background. For each bonus game data it builds a minigame container from the
 * resource path, a resource id map, the data and action builders and a one-click input processor.
 * It then attaches an action factory provider built on the event bus publisher passed in.
 */
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using ContentSystem.Scenes;
using Monosyne.Actions.Interval;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.GameFieldPickBonus.BonusGameContainer.Model;
using BRITEVEX.MinigameCore;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using System.Collections.Generic;
using BonusGame.Api.Service.V1;
using EventBus;

namespace BRITEVEX.GameFieldPickBonus.BonusGameContainer
{
    public class GameFieldPickBonusConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly string _resourcePath;
        
        /// <summary>
        /// The id of the holder the bonus is placed in; it is fixed for this bonus.
        /// </summary>
        public override string HolderId { get; } = "FeatureTopMostHolder";
        /// <summary>
        /// Set once from the constructor argument and never changed afterwards.
        /// </summary>
        public override string AssetTag { get; }

        public GameFieldPickBonusConfiguration(IEventBusPublisher eventBusPublisher, string assetTag, string resourcePath, 
        IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
            AssetTag = assetTag;
            _resourcePath = resourcePath;
        }

        /// <summary>
        /// The background description is set to MfeBackgroundConstants.None.
        /// </summary>
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// A new container is built on every call. The bonus game data reaches only the data
        /// builder, and additionalInfo is not used.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(
            BonusGameData bonusGameData, object additionalInfo)
        {
            // The single minigame set has id 0 and loads from the one resource path given at
            // construction.
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, GameFieldPickBonusStartModel, GameFieldPickBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, GameFieldPickBonusStartModel, GameFieldPickBonusClickModel>(
                    miniGameId: 0,
                    paths: new[] { _resourcePath },
                    resourceIdMapping: GetResourceIdMapping(),
                    dataBuilder: new GameFieldPickBonusDataBuilder(bonusGameData),
                    actionBuilder: new GameFieldPickBonusActionBuilder(),
                    inputProcessor: new MiniGameOneClickInputProcessor<GameFieldPickBonusStartModel, GameFieldPickBonusClickModel>(
                        buttonGamePlayIdPattern: "item_{0}",
                        rootObjectId: "root",
                        buttonInteractIdPattern: "interact_item_{0}")));
            
            // The provider is built around the event bus publisher and is set on the container
            // before the container is returned.
            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);
            container.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return container;
        }
        
        private Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            // The id mapping comes from the constants for this resource path and is parsed into
            // object paths on every call.
            return ResourceMappingUtils.ParseDictionary(GameFieldPickBonusConstants.PickBonusIdMapping(_resourcePath));
        }
    }
}
