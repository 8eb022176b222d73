/*
 * Wires the picker into the one-click mini-game framework. Constructing the configuration
 * registers a load resource handler straight away, keyed by ResourceHandlerId and the asset tag.
 * GetMiniGameContainer then assembles a new set each time it is called. The set combines the scene
 * resource path, the parsed id mapping, the data and action builders, and a one-click input
 * processor. The set is wrapped in a container, and an action factory provider built on the event
 * bus publisher is installed on it.
 */
using EventBus;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.MiniGameContainers.Common;
using OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Builders;
using OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker.Model;
using OneClickMiniGame.ResourceHandlers;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace OneClickMiniGame.MiniGameContainers.WildQueenFreeSpinsPicker
{
    public class WildQueenPickerConfiguration : IOneClickMiniGameConfiguration
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public WildQueenPickerConfiguration(IEventBusPublisher eventBusPublisher,
            IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer,
            IRemoteAssetsHandler remoteAssetsHandler)
        {
            _eventBusPublisher = eventBusPublisher;
            // Because registration happens in the constructor, the handler exists as soon as this
            // configuration does, before any container is requested.
            oneClickMiniGameResourceContainer.AddResourceHandler(CreateResourceHandler(remoteAssetsHandler));
        }

        public ChooseMode ChooseMode => ChooseMode.Manual;

        /// <summary>
        /// CreateResourceHandler passes this same id, so the configuration and its handler stay
        /// matched.
        /// </summary>
        public string ResourceHandlerId => "wild_queen_minigame";

        public IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto>
            GetMiniGameContainer()
        {
            var miniGameSet = new MiniGameSet<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
                WildQueenPickerStartModel, WildQueenPickerClickModel>(0, new[] {WildQueenPickerConstants.MiniGameResourcePath},
                ResourceMappingUtils.ParseDictionary(WildQueenPickerConstants.ResourceIdMapping),
                new WildQueenPickerDataBuilder(), new WildQueenPickerActionBuilder(),
                new MiniGameOneClickInputProcessor<WildQueenPickerStartModel, WildQueenPickerClickModel>(
                    WildQueenPickerConstants.ItemIdPattern, WildQueenPickerConstants.RootId,
                    "interact_item_{0}"));

            var miniGameContainer = new MiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
                WildQueenPickerStartModel, WildQueenPickerClickModel>(miniGameSet, null);

            var customProvider = new OneClickMiniGameActionFactoryContainerProvider(_eventBusPublisher, null);
            // The provider is installed before the container is returned, so callers never receive
            // the container without it.
            miniGameContainer.SetActionFactoryContainerProvider(customProvider);

            return miniGameContainer;
        }

        private IOneClickMiniGameResourceHandler CreateResourceHandler(IRemoteAssetsHandler remoteAssetsHandler)
        {
            return new OneClickMiniGameLoadResourceHandler(ResourceHandlerId,
                WildQueenPickerConstants.AssetTag, "FeatureTopMostHolder", remoteAssetsHandler);
        }
    }
}
