/*
 * Builds the free-spins picker container and registers its asset loader. The constructor keeps the
 * publisher and registers a load handler under ResourceHandlerId, which is the same id that
 * CreateResourceHandler passes along. GetMiniGameContainer builds a MiniGameSet from the
 * constants' scene path and id mapping, the picker's data and action builders, and a one-click
 * input processor. It then wraps the set in a container and attaches an action factory provider.
 * Unlike the wheel configuration, this one passes no rotation factories and uses Manual choose
 * mode.
 */
using ApiCommunication.API.Asc;
using EventBus;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.MiniGameContainers.Common;
using OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Builders;
using OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker.Model;
using OneClickMiniGame.ResourceHandlers;
using OneClickMiniGame.ResourceHandlers.Contracts;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace OneClickMiniGame.MiniGameContainers.TimeCashFreeSpinsPicker
{
    public class TimeCashFreeSpinsPickerConfiguration : IOneClickMiniGameConfiguration
    {
        public TimeCashFreeSpinsPickerConfiguration(IEventBusPublisher eventBusPublisher, 
            IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer, IRemoteAssetsHandler remoteAssetsHandler)
        {
            _eventBusPublisher = eventBusPublisher;
            // Registration happens inside the constructor, so creating the configuration is enough
            // to make its assets loadable.
            oneClickMiniGameResourceContainer.AddResourceHandler(CreateResourceHandler(remoteAssetsHandler));
        }

        private readonly IEventBusPublisher _eventBusPublisher;

        public string ResourceHandlerId => "time_cash_minigame";

        public ChooseMode ChooseMode => ChooseMode.Manual;

        public IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> GetMiniGameContainer()
        {
            // The input processor's parent id "root" and its item pattern must match keys in
            // ResourceIdMapping.
            var miniGameSet = new MiniGameSet<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
                TimeCashFreeSpinsPickerStartModel, TimeCashFreeSpinsPickerClickModel>(0,
                new[] { TimeCashFreeSpinsPickerConstants.MiniGameResourcePath },
                ResourceMappingUtils.ParseDictionary(TimeCashFreeSpinsPickerConstants.ResourceIdMapping),
                new TimeCashFreeSpinsPickerDataBuilder(),
                new TimeCashFreeSpinsPickerActionBuilder(),
                new MiniGameOneClickInputProcessor<TimeCashFreeSpinsPickerStartModel, TimeCashFreeSpinsPickerClickModel>("item_{0}", "root", "interact_item_{0}"));
            var miniGameContainer = new MiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto,
                TimeCashFreeSpinsPickerStartModel, TimeCashFreeSpinsPickerClickModel>(miniGameSet, null);

            // Null is passed for the rotation factory dictionary, because the picker's animations
            // use only state, text, button and event steps.
            var factoryContainerProvider =
                new OneClickMiniGameActionFactoryContainerProvider(_eventBusPublisher, null);
            miniGameContainer.SetActionFactoryContainerProvider(factoryContainerProvider);
            return miniGameContainer;
        }

        private IOneClickMiniGameResourceHandler CreateResourceHandler(IRemoteAssetsHandler remoteAssetsHandler)
        {
            // Loaded content goes under "FeatureTopMostHolder" and is fetched by the picker's
            // asset tag.
            return new OneClickMiniGameLoadResourceHandler(ResourceHandlerId,
                TimeCashFreeSpinsPickerConstants.AssetTag,
                "FeatureTopMostHolder",
                remoteAssetsHandler);
        }
    }
}
