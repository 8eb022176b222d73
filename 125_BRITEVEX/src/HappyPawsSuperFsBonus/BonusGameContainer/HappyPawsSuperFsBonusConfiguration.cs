/*
 * Configures the free-spins bonus. The constructor keeps the event publisher, asset tag and scene
 * resource path, and forwards the services to BonusGameConfigurationV1Base. Each
 * GetBonusGameContainer call builds a MiniGameContainer whose only resource is that path. The
 * container uses an id mapping generated for the path, a data builder bound to the bonus data, a
 * new action builder and input processor, and a fresh action factory provider built on the
 * publisher.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using BonusGame.Api.Service.V1;
using EventBus;
using SF.Common.Utils;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer.Builders;
using BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using SceneFactory = ContentSystem.Scenes.SceneFactory;

namespace BRITEVEX.HappyPawsSuperFsBonus.BonusGameContainer {
    /// <inheritdoc />
    public class HappyPawsSuperFsBonusConfiguration : BonusGameConfigurationV1Base {
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// Scene path given by the caller. Both the resource list and every ObjectPath in the id
        /// mapping use it.
        /// </summary>
        private readonly string _resourcePath;

        public HappyPawsSuperFsBonusConfiguration(IEventBusPublisher eventBusPublisher, string assetTag, string resourcePath,
            IBonusGameServiceV1Api bonusGameServiceApi, IExecutionStrategies executionStrategies, SceneFactory sceneFactory,
            IBonusGameAnimationPlayerFactory animationPlayerFactory) : base(bonusGameServiceApi, executionStrategies, sceneFactory,
            animationPlayerFactory) {
            _eventBusPublisher = eventBusPublisher;
            AssetTag = assetTag;
            _resourcePath = resourcePath;
        }

        public override string HolderId => "FeatureTopMostHolder";
        public override string AssetTag { get; }
        /// <summary>
        /// No background description is supplied for this bonus.
        /// </summary>
        public override MfeBackgroundDto MfeDescription => MfeBackgroundConstants.None;

        /// <summary>
        /// Each call creates new builders, a new processor and a new provider, and additionalInfo
        /// is not read.
        /// </summary>
        protected override IMiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto> GetBonusGameContainer(BonusGameData bonusGameData,
            object additionalInfo) {
            var container = new MiniGameContainer<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                HappyPawsSuperFsBonusStartModel, HappyPawsSuperFsBonusClickModel>(new MiniGameSet<BonusGameApiPreviewDto, BonusGameApiPlayDto,
                HappyPawsSuperFsBonusStartModel, HappyPawsSuperFsBonusClickModel>(0, new[] {_resourcePath}, GetResourceIdMapping(),
                new HappyPawsSuperFsBonusDataBuilder(bonusGameData), new HappyPawsSuperFsBonusActionBuilder(),
                new HappyPawsSuperFsBonusInputProcessor()));

            // The provider is created per container from the stored publisher rather than being
            // injected.
            var actionFactory = new BonusGameActionFactoryContainerProvider(_eventBusPublisher);
            container.SetActionFactoryContainerProvider(actionFactory);

            return container;
        }

        /// <summary>
        /// Regenerates the dictionary for the stored path and converts it with ResourceMappingUtils
        /// on every call.
        /// </summary>
        private Dictionary<string, ObjectPath> GetResourceIdMapping() {
            return ResourceMappingUtils.ParseDictionary(HappyPawsSuperFsBonusConstants.PickBonusIdMapping(_resourcePath));
        }
    }
}
