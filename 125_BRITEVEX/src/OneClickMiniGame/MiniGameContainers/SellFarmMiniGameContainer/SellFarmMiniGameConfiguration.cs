/*
 * Configures the two-wheel mini-game. The constructor registers a resource load handler with the
 * shared resource container. GetMiniGameContainer assembles a new container from a game set and
 * then attaches an action factory provider carrying the wheel rotation factories. The set's
 * resource table is the static constant mapping plus entries generated for each outer and inner
 * sector index.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.MiniGameContainers.Common;
using OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer.Builders;
using OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer.Model.GamePlay;
using OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer.Model.GamePreview;
using OneClickMiniGame.ResourceHandlers;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace OneClickMiniGame.MiniGameContainers.SellFarmMiniGameContainer {
    public class SellFarmMiniGameConfiguration: IOneClickMiniGameConfiguration {
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// Every construction registers a new handler on the container passed in.
        /// </summary>
        public SellFarmMiniGameConfiguration(IEventBusPublisher eventBusPublisher, IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer,
                                             IRemoteAssetsHandler remoteAssetsHandler) {
            _eventBusPublisher = eventBusPublisher;
            oneClickMiniGameResourceContainer.AddResourceHandler(CreateResourceHandler(remoteAssetsHandler));
        }

        /// <summary>
        /// Also passed as the handler id in CreateResourceHandler, so both places use the same
        /// name.
        /// </summary>
        public string ResourceHandlerId => "sell_farm_minigame";

        public ChooseMode ChooseMode => ChooseMode.Random;

        /// <summary>
        /// Each call builds a new container. The provider is attached before the container is
        /// returned, and the scene path literal equals
        /// SellFarmMiniGameConstants.MiniGameResourcePath.
        /// </summary>
        public IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> GetMiniGameContainer() {
            var miniGameContainer = new MiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
                    SellFarmMiniGameStartModel, SellFarmMiniGameClickModel>(new MiniGameSet<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, SellFarmMiniGameStartModel, SellFarmMiniGameClickModel>(0, new[] {@"MultiWheelGameModule/MultiWheelGame_0/scene@.object"}, GetResourceIdMapping(), new SellFarmMiniGameDataBuilder(), new SellFarmMiniGameActionBuilder(),
                                                            new MiniGameOneClickInputProcessor<SellFarmMiniGameStartModel, SellFarmMiniGameClickModel>("item_{0}", SellFarmMiniGameConstants.RootObjectId, "interact_item_{0}")),
                    null);

            var actionFactoryContainerProvider = new OneClickMiniGameActionFactoryContainerProvider(_eventBusPublisher, SellFarmMiniGameConstants.SectorWheelRotationAnimationProvider);

            miniGameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return miniGameContainer;
        }
        /// <summary>
        /// The static table is copied into a new dictionary so the Add calls below never modify it.
        /// The result is 9 static entries, plus 16 outer entries (segment_external_0..7 and
        /// txt_coins_0..7), plus 8 inner entries (wheel_inner_segment_0..3 and segment_0..3), for
        /// 33 in total.
        /// </summary>
        private static Dictionary<string, ObjectPath> GetResourceIdMapping() {
            var resourceIdToRemoteResourceMapping = new Dictionary<string, ObjectPath>();

            resourceIdToRemoteResourceMapping = resourceIdToRemoteResourceMapping.Concat(SellFarmMiniGameConstants.ResourceIdMapping)
                                                                                 .ToDictionary(x => x.Key, x => x.Value);

            for(int textIndex = 0; textIndex < SellFarmMiniGameConstants.OuterWheelSectorCount; textIndex++) {
                UpdateResourceIdMapping(resourceIdToRemoteResourceMapping, textIndex, SellFarmMiniGameConstants.OuterWheelSectorPattern);
                UpdateResourceIdMapping(resourceIdToRemoteResourceMapping, textIndex, SellFarmMiniGameConstants.WheelSectorItemsTextPattern);
            }

            for(int textIndex = 0; textIndex < SellFarmMiniGameConstants.InnerWheelSectorCount; textIndex++) {
                UpdateResourceIdMapping(resourceIdToRemoteResourceMapping, textIndex, SellFarmMiniGameConstants.InnerWheelSectorPattern);
                UpdateResourceIdMapping(resourceIdToRemoteResourceMapping, textIndex, SellFarmMiniGameConstants.InnerWheelStatePattern);
            }

            return resourceIdToRemoteResourceMapping;
        }

        /// <summary>
        /// Dictionary Add throws on a duplicate key, so a pattern that produces an existing key
        /// would fail here. For example, "segment_{0}" with index 2 adds key "segment_2", which
        /// maps to the object of the same name.
        /// </summary>
        private static void UpdateResourceIdMapping(IDictionary<string, ObjectPath> resourceIdMapping, int index, string pattern) {
            string objectIdKey = string.Format(pattern, index);
            resourceIdMapping.Add(objectIdKey, new ObjectPath(SellFarmMiniGameConstants.MiniGameResourcePath, objectIdKey));
        }

        /// <summary>
        /// Uses the same handler id and the constant asset tag and holder id.
        /// </summary>
        private IOneClickMiniGameResourceHandler CreateResourceHandler(IRemoteAssetsHandler remoteAssetsHandler) {
            return new OneClickMiniGameLoadResourceHandler(ResourceHandlerId, SellFarmMiniGameConstants.AssetTag, SellFarmMiniGameConstants.MiniGameHolderId, remoteAssetsHandler);
        }
    }
}
