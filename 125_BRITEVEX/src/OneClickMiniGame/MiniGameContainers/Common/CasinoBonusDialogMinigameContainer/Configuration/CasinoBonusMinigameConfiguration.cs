/*
 * Configures the casino bonus picker as a one-click minigame whose scene comes from a named
 * resource handler. The constructor looks the handler up by id once. GetMiniGameContainer then
 * builds a container from the public resource path, the static id mapping, the picker data
 * builder, the injected action builder and a one-click input processor. The scene provider wraps
 * the handler with disposal turned off, and the action factory provider gets the event bus with no
 * animation provider.
 */
using System.Collections.Generic;
using Autofac;
using EventBus;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.Implementation;
using OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Builders;
using OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Model;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;

namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Configuration
{
    public class CasinoBonusMinigameConfiguration : IOneClickMiniGameConfiguration
    {
        private readonly IEventBusPublisher _eventBusPublisher;
        protected readonly IMinigameActionBuilder<CasinoBonusPickerStartModel, CasinoBonusPickerClickModel> _minigameActionBuilder;
        private readonly IOneClickMiniGameResourceHandler _resourceHandler;
        /// <summary>
        /// Read when GetMiniGameContainer runs, so it has to be assigned before that call.
        /// </summary>
        public string MiniGameResourcePath;
        private string _resourceHandlerId;

        /// <summary>
        /// Static, so every instance shares one mapping, and it has to hold a value before
        /// GetMiniGameContainer calls ParseDictionary on it.
        /// </summary>
        public static Dictionary<string, ObjectPath> ResourceIdMapping;

        public CasinoBonusMinigameConfiguration(IEventBusPublisher eventBusPublisher,
            IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer,
            IMinigameActionBuilder<CasinoBonusPickerStartModel, CasinoBonusPickerClickModel> minigameActionBuilder,
            string resourceHandlerId)
        {
            _eventBusPublisher = eventBusPublisher;
            // The handler is resolved here, so the id has to be known to the resource container
            // when this configuration is constructed rather than when a container is built.
            _resourceHandler = oneClickMiniGameResourceContainer.GetResourceHandler(resourceHandlerId);
            _minigameActionBuilder = minigameActionBuilder;
            _resourceHandlerId = resourceHandlerId;
        }

        public string ResourceHandlerId
        {
            get { return _resourceHandlerId; }
        }

        public ChooseMode ChooseMode => ChooseMode.Manual;

        public IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> GetMiniGameContainer()
        {
            // The input processor gets button and interaction formats with a {0} slot and the root
            // id "root", where the astrology wheel uses "main".
            var minigameContainer = new MiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, CasinoBonusPickerStartModel, CasinoBonusPickerClickModel>(
                new MiniGameSet<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, CasinoBonusPickerStartModel, CasinoBonusPickerClickModel>(
                    minigameId: 0,
                    paths: new[] {MiniGameResourcePath},
                    resourcesMapping: ResourceIdMapping.ParseDictionary(),
                    dataConverter: new CasinoBonusPickerDataBuilder(),
                    actionBuilder: _minigameActionBuilder,
                    inputProcessor: new MiniGameOneClickInputProcessor<CasinoBonusPickerStartModel, CasinoBonusPickerClickModel>(
                        "minigame_button_{0}",
                        "root",
                        "interact_item_{0}"),
                    minigameInternalSceneProvider: new OneClickMiniGameSceneProvider(_resourceHandler, shouldDisposeResource: false)),
                minigameKey: null);

            // Null goes where the astrology wheel passes its sector rotation animation provider.
            var actionFactoryContainerProvider = new OneClickMiniGameActionFactoryContainerProvider(_eventBusPublisher, null);

            minigameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return minigameContainer;
        }
    }
}
