/*
 * Configures the pick bonus for the bonus game framework: it reports the holder id and asset tag,
 * and sets no background. On request it assembles a mini game container from a fresh data builder,
 * action builder and multi-click input processor. It then attaches an action factory provider that
 * publishes through the event bus. Builders are created per container, so their per-game state is
 * not shared between containers.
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
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.PickBonus.BonusGameContainer.Model;
using System.Collections.Generic;
using static BRITEVEX.PickBonus.BonusGameContainer.PickBonusConstants;

namespace BRITEVEX.PickBonus.BonusGameContainer
{
    public class PickBonusConfiguration : BonusGameConfigurationV1Base
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly string _resourcePath;

        public override string HolderId { get; } = "FeatureTopMostHolder";

        public PickBonusConfiguration(IEventBusPublisher eventBusPublisher, string assetTag, string resourcePath, IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory, IBonusGameAnimationPlayerFactory animationPlayerFactory)
            : base(bonusGameServiceApi, executionStrategies, sceneFactory, animationPlayerFactory)
        {
            _eventBusPublisher = eventBusPublisher;
            AssetTag = assetTag;
            _resourcePath = resourcePath;
        }

        public override string AssetTag { get; }

        /// <summary>
        /// The input pattern "item_{0}" matches the item_{id} node names that the action builder
        /// targets, and "root" is the processor's second argument. The provider is attached after
        /// construction and before the container is returned.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData, object additionalInfo)
        {
            var miniGameContainer = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto, PickBonusStartModel, PickBonusClickModel>(
                new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto, PickBonusStartModel, PickBonusClickModel>(
                    0,
                    new[] { _resourcePath },
                    GetResourceIdMapping(),
                    new PickBonusDataBuilder(bonusGameData),
                    new PickBonusActionBuilder(),
                    new MiniGameMultiClickInputProcessor<PickBonusStartModel, PickBonusClickModel>("item_{0}", "root")
                ),
                null
            );

            var actionFactoryContainerProvider = new BonusGameActionFactoryContainerProvider(_eventBusPublisher, null, "BRITEVEX.BonusGame", null, null);

            miniGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return miniGameContainer;
        }

        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// The id mapping text is built from the resource path and parsed into object paths again
        /// on every call.
        /// </summary>
        Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return ResourceMappingUtils.ParseDictionary(PickBonusIdMapping(_resourcePath));
        }
    }
}
