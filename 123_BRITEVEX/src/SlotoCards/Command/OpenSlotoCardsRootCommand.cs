/*
 * Opens SlotoCards from a controller. It first loads two remote asset bundles under a locked view
 * and an overlay, then picks the V2 flow or the legacy root controller from feature flags. With
 * SlotoCardsV2 enabled, it converts the open source and shows the cards-received screen through
 * the generic command proxy, except for album-completed and choose-package sources; it then opens
 * the V2 gallery. Otherwise OpenLegacySlotoCards checks the collectibles feature, its unlock and
 * the legacy segment before adding SlotoCardsRootController. The returned boolean reports whether
 * the open went ahead.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.SlotoCards.API.Service;
using BRITEVEX.SlotoCards.Controller;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.SlotoCardsV2.API.CardsReceived;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCards.Command
{
    public class OpenSlotoCardsRootCommand
    {
        private readonly ICollectiblesService _collectiblesService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly IUnlockFeatureChecker _featuresService;
        private readonly IFeatureProvider _featureProvider;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IGalleryOpenSourceConverter _sourceConverter;
        private readonly IRemoteAssetsHandler _assetsHandler;

        public OpenSlotoCardsRootCommand(ICollectiblesService collectiblesService, IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory, IUnlockFeatureChecker featuresService, IFeatureProvider featureProvider,
            GenericCommandProxy commandProxy, IGalleryOpenSourceConverter sourceConverter, IRemoteAssetsHandler assetsHandler)
        {
            _collectiblesService = collectiblesService;
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
            _featuresService = featuresService;
            _featureProvider = featureProvider;
            _commandProxy = commandProxy;
            _sourceConverter = sourceConverter;
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> Execute(IControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsSettings)
        {
            // The view context lock and the overlay last only while the assets load. Both are
            // released before the V2 or legacy screens are opened.
            using (var lockedContext = await controller.ViewContext.Lock())
            using (_overlayFactory.Show(lockedContext))
            {
                // Fails when either bundle did not load, or when the controller stopped during the
                // wait.
                if (!await LoadAssets(controller) || !controller.IsAlive())
                    return false;
            }

            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoCardsV2))
            {
                var source = _sourceConverter.ConvertToSource(slotoCardsSettings.CollectiblesOpenAlbumSource.Name);
                // Album-completed and choose-package-mini-game sources skip the cards-received
                // screen and go straight to the gallery.
                if (source != GalleryOpenSource.AlbumCompleted && source != GalleryOpenSource.ChoosePackageMiniGame)
                {
                    // The cards-received context is tagged "AlbumOpening". The controller is
                    // checked again after the await, since it may have stopped while that screen
                    // was up.
                    var context = new CardsReceivedShowContext("AlbumOpening");
                    await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "ShowCardsReceived", context);
                    if (!controller.IsAlive())
                        return false;
                }

                // The two -1 arguments go into GalleryContext as given. After the gallery command
                // is awaited, true is returned without another liveness check.
                var galleryContext = new GalleryContext(controller.ViewContext, -1, -1, source);
                await _commandProxy.Execute("BRITEVEX.SlotoCardsV2", "OpenGallery", galleryContext);
                return true;
            }
            
            return await OpenLegacySlotoCards(controller, slotoCardsSettings);
        }

        private async Task<bool> OpenLegacySlotoCards(IControllerBase controller, CollectiblesOpenAlbumSetting slotoCardsSettings)
        {
            // The result ignores the legacy segment check. With the feature on and unlocked but
            // the segment off, no controller is added and true is still returned.
            var featureOn = _collectiblesService.IsFeatureOnAndReady;
            var isUnlock = _featuresService.IsFeatureUnlock(GameFeature.SlotoCards);
            if (featureOn && isUnlock && _featureProvider.IsSegmentIdEnabled(GameFeature.SlotoCardsLegacy))
            {
                await controller.CreateAndAddController<SlotoCardsRootController, Monosyne.Unit>(
                    _controllerFactory, _overlayFactory,
                    c => c.WithOpenSettings(slotoCardsSettings)
                );
            }

            return featureOn && isUnlock;
        }

        private async Task<bool> LoadAssets(IControllerBase controller)
        {
            // Both bundle requests start together and are awaited with WhenAll. Success requires
            // each one's result to be true.
            var loadingTasks = new[]
            {
                _assetsHandler.RequestAndWait("collectibles_popups", controller.StopToken),
                _assetsHandler.RequestAndWait("slotocards_gallery_album", controller.StopToken),
            };

            await Task.WhenAll(loadingTasks);
            return loadingTasks.All(task => task.Result);
        }
    }
}
