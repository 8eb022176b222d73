/*
 * Builds the astrology wheel minigame container by reusing the EvroTec wheel configuration with
 * its own asset tag, scene path and resource map. GetMiniGameContainer assembles a MiniGameSet
 * from the overridden path and mapping, the wheel data builder keyed by the StarCoins SKU id, an
 * astrology-specific action builder and a one-click input processor. It then attaches an action
 * factory provider that carries the event bus and the result of
 * SectorWheelRotationAnimationProvider.
 */
using System.Collections.Generic;
using ApiCommunication.DynamicUrl.Extensions;
using Autofac;
using EventBus;
using OneClickMiniGame.Contracts;
using OneClickMiniGame.MiniGameContainers.AstrologyIncMiniGame.Builders;
using OneClickMiniGame.MiniGameContainers.Common;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Builders;
using OneClickMiniGame.MiniGameContainers.EvroTecWheelMiniGame.Model;
using OneClickMiniGame.ResourceHandlers.Contracts;
using OneClickMiniGame.ResourceHandlers.Implementations;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Implementation;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace OneClickMiniGame.MiniGameContainers.AstrologyIncMiniGame
{
    public class AstrologyIncMiniGameConfiguration : EvroTecWheelConfiguration
    {
        /// <summary>
        /// Adds no state of its own; all three dependencies are passed straight to the EvroTec
        /// base.
        /// </summary>
        public AstrologyIncMiniGameConfiguration(
            IEventBusPublisher eventBusPublisher,
            IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer,
            IRemoteAssetsHandler remoteAssetsHandler)
            : base(
                eventBusPublisher,
                oneClickMiniGameResourceContainer,
                remoteAssetsHandler)
        {
        }

        public override IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> GetMiniGameContainer()
        {
            // Only one resource path is given, so every id in the mapping has to resolve inside
            // that single scene. The input processor receives three format strings, and no
            // internal scene provider or minigame key is supplied.
            var minigameContainer = new MiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, EvroTecWheelStartModel, EvroTecWheelClickModel>(
                new MiniGameSet<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto, EvroTecWheelStartModel, EvroTecWheelClickModel>(
                    minigameId: 0,
                    paths: new[] { GetMiniGameResourcePath() },
                    resourcesMapping: GetResourceIdMapping().ParseDictionary(),
                    dataConverter: new EvroTecWheelDataBuilder(AstrologyIncMiniGameConstants.StarCoinsSkuId),
                    actionBuilder: new AstrologyIncWheelActionBuilder(),
                    inputProcessor: new MiniGameOneClickInputProcessor<EvroTecWheelStartModel, EvroTecWheelClickModel>("item_{0}", "main", "interact_item_{0}"),
                    minigameInternalSceneProvider: null),
                minigameKey: null);

            // The provider is attached after the container is built, so the container is returned
            // with it already set.
            var actionFactoryContainerProvider =
                new OneClickMiniGameActionFactoryContainerProvider(EventBusPublisher, SectorWheelRotationAnimationProvider());

            minigameContainer.SetActionFactoryContainerProvider(actionFactoryContainerProvider);

            return minigameContainer;
        }

        /// <summary>
        /// These overrides return the astrology constants; the path and mapping overrides are also
        /// what GetMiniGameContainer above reads.
        /// </summary>
        protected override string GetMiniGameAssetTag()
        {
            return AstrologyIncMiniGameConstants.AssetTag;
        }

        protected override string GetMiniGameResourcePath()
        {
            return AstrologyIncMiniGameConstants.MiniGameResourcePath;
        }

        protected override Dictionary<string, ObjectPath> GetResourceIdMapping()
        {
            return AstrologyIncMiniGameConstants.ResourceIdMapping;
        }
    }
}
