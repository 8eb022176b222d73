/*
 * Wires the feeding-animals wheel into the one-click mini game framework. Construction registers a
 * remote-asset load handler built from this game's handler id, asset tag and holder id, so the
 * resource container knows the game before any container is requested. GetMiniGameContainer then
 * builds a new mini game set from the scene path, the id mapping, the data builder, the action
 * builder and a one-click input processor. It wraps that set in a container and attaches an
 * action-factory provider that shares the static wheel rotation settings.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.MiniGameContainers.Common;
using OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Builders;
using OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer.Model;
using OneClickMiniGame.ResourceHandlers;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace OneClickMiniGame.MiniGameContainers.FarmFortuneFeedingAnimalsMiniGameContainer
{
    public class FeedingAnimalsMiniGameConfiguration : IOneClickMiniGameConfiguration
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public FeedingAnimalsMiniGameConfiguration(
            IEventBusPublisher eventBusPublisher,
            IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer,
            IRemoteAssetsHandler remoteAssetsHandler)
        {
            _eventBusPublisher = eventBusPublisher;

            // Runs in the constructor, so one handler is added per configuration instance;
            // CreateResourceHandler can read ResourceHandlerId here because that property only
            // returns a constant.
            oneClickMiniGameResourceContainer.AddResourceHandler(CreateResourceHandler(remoteAssetsHandler));
        }

        public string HolderId
        {
            get { return FeedingAnimalsMiniGameConstants.MiniGameHolderId; }
        }

        /// <summary>
        /// Also used as the load handler's id in CreateResourceHandler.
        /// </summary>
        public string ResourceHandlerId
        {
            get { return "farm_feeding_animals_minigame"; }
        }

        public ChooseMode ChooseMode
        {
            get { return ChooseMode.Random; }
        }

        /// <summary>
        /// Each call builds a new set, mapping and container; only the static wheel rotation
        /// dictionary is shared between them.
        /// </summary>
        public IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> GetMiniGameContainer()
        {
            var resourceIdMapping = GetResourceIdMapping();

            var minigameSet = new MiniGameSet<MiniGameServiceApiPreviewDto,
                MiniGameServiceApiPlayDto, FeedingAnimalsMiniGameStartModel,
                FeedingAnimalsMiniGameClickModel>(
                0,
                new[] {FeedingAnimalsMiniGameConstants.MiniGameResourcePath},
                resourceIdMapping,
                new FeedingAnimalsMiniGameDataBuilder(),
                new FeedingAnimalsMiniGameActionBuilder(),
                new MiniGameOneClickInputProcessor<FeedingAnimalsMiniGameStartModel,
                    FeedingAnimalsMiniGameClickModel>(
                    "item_{0}",
                    FeedingAnimalsMiniGameConstants.RootObjectId,
                    "interact_item_{0}"));

            var miniGameContainer = new MiniGameContainer<MiniGameServiceApiPreviewDto,
                MiniGameServiceApiPlayDto, FeedingAnimalsMiniGameStartModel, FeedingAnimalsMiniGameClickModel>(
                minigameSet, null);

            var actionFactoryProvider = new OneClickMiniGameActionFactoryContainerProvider(
                _eventBusPublisher, FeedingAnimalsMiniGameConstants.SectorWheelRotationAnimationProvider);
            miniGameContainer.SetActionFactoryContainerProvider(actionFactoryProvider);

            return miniGameContainer;
        }

        /// <summary>
        /// Copies the static mapping into a new dictionary so that adding sector ids never changes
        /// the shared constant.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            var resourceIdMapping = new Dictionary<string, ObjectPath>();
            resourceIdMapping = resourceIdMapping.Concat(FeedingAnimalsMiniGameConstants.ResourceIdMapping)
                .ToDictionary(x => x.Key, x => x.Value);

            // Adds one segment id and three color text ids per sector: with 8 sectors that is 32
            // entries on top of the 9 constant ones, 41 in all.
            for (var i = 0; i < FeedingAnimalsMiniGameConstants.SectorCount; i++)
            {
                UpdateResourceIdMapping(resourceIdMapping, i, FeedingAnimalsMiniGameConstants.WheelSectorPattern);
                UpdateResourceIdMapping(resourceIdMapping, i, FeedingAnimalsMiniGameConstants.WheelRedSectorTextPattern);
                UpdateResourceIdMapping(resourceIdMapping, i,
                    FeedingAnimalsMiniGameConstants.WheelWhiteSectorTextPattern);
                UpdateResourceIdMapping(resourceIdMapping, i,
                    FeedingAnimalsMiniGameConstants.WheelBlackSectorTextPattern);
            }

            return resourceIdMapping;
        }

        private static void UpdateResourceIdMapping(IDictionary<string, ObjectPath> resourceIdMapping,
            int index, string pattern)
        {
            var id = string.Format(pattern, index);
            // Dictionary.Add throws on a duplicate key, so each pattern must yield ids distinct
            // from the constant ones and from each other; segment_5, for example, maps to object
            // segment_5 in the wheel scene.
            resourceIdMapping.Add(id, new ObjectPath(FeedingAnimalsMiniGameConstants.MiniGameResourcePath, id));
        }

        private IOneClickMiniGameResourceHandler CreateResourceHandler(IRemoteAssetsHandler remoteAssetsHandler)
        {
            var resourceHandlerId = ResourceHandlerId;
            var assetTag = FeedingAnimalsMiniGameConstants.AssetTag;
            var holderId = FeedingAnimalsMiniGameConstants.MiniGameHolderId;

            return new OneClickMiniGameLoadResourceHandler(resourceHandlerId, assetTag, holderId, remoteAssetsHandler);
        }
    }
}
