/*
 * Runs a two-step selection flow for remote asset packages: a tag popup picks an asset tag, then
 * the packages carrying that tag are offered in a resource selector popup. For each chosen
 * package, the model's metadata is written into the assets provider's package and into the
 * matching bundle repository entry. A download starts only when both entries were found. The asset
 * map read from settings goes to the model builder, which uses it for highlighting, and to the
 * popup. The flow calls Complete with Unit.Nothing on each exit: cancellation, no tag, no matching
 * packages, an empty selection, or after the update attempt.
 */
using System;
using System.Threading.Tasks;
using Core.Settings;
using Core.Settings.Impl;
using Monosyne.Threading;
using RemoteResources;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using BRITEVEX.RemoteResourcesExtensions.Assets.Model;
using System.Linq;
using XLog;
using Core.Utils;
using Monosyne;
using ResourceSelector.View.ViewDto.ResourceSelector;

namespace ResourceSelector.Controllers
{
    public class ExternalResourceSelectorController : ControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ExternalResourceSelectorController");
        private const string AssetMapFileName = "assets.json";

        private readonly ExtendedRemoteAssetsProvider _remoteAssetsProvider;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly ControllerFactory _controllerFactory;
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly RemoteResourceDownloader<string, RemoteAssetsPackage> _remoteResourceDownloader;
        private readonly RemoteResourceBundleRepository<string, RemoteAssetsPackage> _bundleRepository;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IKeyValueStorage _settingsFileStorage;
        /// <summary>
        /// Filled in OnStart only after a tag is chosen, and read by the selector popup's setup
        /// callback.
        /// </summary>
        private ResourceSelectorPackageModel[] _resourceSelectorPackageModels;

        public ExternalResourceSelectorController(
            ExtendedRemoteAssetsProvider remoteAssetsProvider,
            IOverlayFactory overlayFactory,
            IObservableViewContext observableViewContext,
            ControllerFactory controllerFactory,
            IThreadEnvironment threadEnvironment,
            RemoteResourceDownloader<string, RemoteAssetsPackage> remoteResourceDownloader,
            RemoteResourceBundleRepository<string, RemoteAssetsPackage> bundleRepository,
            IRemoteAssetsHandler remoteAssetsHandler,
            IKeyValueStorage settingsFileStorage)
        {
            _remoteAssetsProvider = remoteAssetsProvider;

            _overlayFactory = overlayFactory;
            _observableViewContext = observableViewContext;
            _controllerFactory = controllerFactory;
            _threadEnvironment = threadEnvironment;

            _remoteResourceDownloader = remoteResourceDownloader;
            _bundleRepository = bundleRepository;

            _remoteAssetsHandler = remoteAssetsHandler;
            _settingsFileStorage = settingsFileStorage;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Result is read right after each awaited popup creation, so the flow relies on that task
        /// finishing only once the popup has its result or is cancelled.
        /// </summary>
        protected override async void OnStart()
        {
            // Computed once and shared by both popups and the progress overlay, so all of them
            // attach to the same context.
            var viewContext = GetViewContext();

            var tagSelectorController = await
                this.CreateAndAddController<TagSelectorPopupController, string>(_controllerFactory, _overlayFactory,
                    controller => { }, null, viewContext: viewContext, stopToken: StopToken);

            var selectedAssetTag = tagSelectorController.Result;
            // A stop request, a cancelled popup or a null or empty tag ends the flow before the
            // asset map is read.
            if (StopToken.IsCancellationRequested || tagSelectorController.IsCancelled || string.IsNullOrEmpty(selectedAssetTag))
            {
                Complete(Unit.Nothing);
                return;
            }

            // The asset map is read from the key-value storage under the "assets.json" key.
            var assetMap = _settingsFileStorage.Get<Assets>(AssetMapFileName);
            _resourceSelectorPackageModels = GetResourceSelectorPackageModels(assetMap, selectedAssetTag);

            // No provider package carries the tag, so no selector popup is shown.
            if (_resourceSelectorPackageModels.Length == 0)
            {
                Log.Warn(LogCategory.Feature, $"There are no resources for AssetTag '{selectedAssetTag}'. Resource Selector popup will not be shown.");

                Complete(Unit.Nothing);
                return;
            }

            var resourceSelectorPopupController =
                await
                    this.CreateAndAddController<ResourceSelectorPopupController, ResourceSelectorPackageModel[]>(
                        _controllerFactory,
                        _overlayFactory,
                        controller =>
                        {
                            // The setup callback gives the popup its title, the package models
                            // built above and the same asset map used for highlighting.
                            controller.SetTitle($"Resource Selector for AssetTag '{selectedAssetTag}'");
                            controller.SetModel(_resourceSelectorPackageModels);
                            controller.SetAssetMap(assetMap);
                        }, null, viewContext: viewContext,
                        stopToken: StopToken);

            // The empty-selection test compares against the shared
            // Array<ResourceSelectorPackageModel>.Empty instance.
            if (StopToken.IsCancellationRequested || resourceSelectorPopupController.IsCancelled ||
                resourceSelectorPopupController.Result == Array<ResourceSelectorPackageModel>.Empty)
            {
                Complete(Unit.Nothing);
                return;
            }

            // Show returns a disposable overlay that stays up for the whole update. The catch
            // below logs and swallows update errors, so Dispose and Complete still run after a
            // failed update.
            var tabIndicator = _overlayFactory.Show(viewContext);
            try
            {
                await UpdateResources(selectedAssetTag, resourceSelectorPopupController.Result);
            }
            catch (Exception exception)
            {
                Log.Error(LogCategory.Feature, $"Can't update resources for AssetTag '{selectedAssetTag}'.", exception);
            }

            await _threadEnvironment.To(false);
            tabIndicator.Dispose();

            Complete(Unit.Nothing);
        }

        /// <summary>
        /// An empty selection returns before the handler request is made. Otherwise the method
        /// waits for the handler's request for the tag, then handles packages in selection order,
        /// awaiting one download at a time.
        /// </summary>
        private async Task UpdateResources(string assetTag, ResourceSelectorPackageModel[] resourceSelectorPackageModels)
        {
            if (resourceSelectorPackageModels.Length == 0)
                return;

            await _remoteAssetsHandler.RequestAndWait(assetTag, StopToken);

            foreach (var resourceSelectorPackageModel in resourceSelectorPackageModels)
            {
                // The bundle is looked up by package id before either update.
                // UpdateBundleRepositoryPackage then reads its Resources, so a missing bundle
                // is logged and skipped there.
                var resourceBundle =
                    _bundleRepository.Get<RemoteResourceBundle<string, RemoteAssetsPackage>>(
                        resourceSelectorPackageModel.Id);

                // Both updates run before either result is checked. A package found in the
                // provider but not in the bundle repository still has its provider metadata
                // overwritten, with no download after it.
                var resourceProviderPackageWasUpdated = UpdateResourceProviderPackage(resourceSelectorPackageModel);
                var resourceBundleRepositoryPackageWasUpdated = UpdateBundleRepositoryPackage(resourceSelectorPackageModel,
                    resourceBundle);

                // A download needs both updates to have succeeded. Skipped packages go on to the
                // next one without the cancellation check below.
                if (!resourceBundleRepositoryPackageWasUpdated)
                    continue;

                if (!resourceProviderPackageWasUpdated)
                    continue;

                try
                {
                    // A failed download is logged and the loop goes on to the next package.
                    await _remoteResourceDownloader.Download(resourceSelectorPackageModel.Id);
                }
                catch (Exception exception)
                {
                    Log.Error(LogCategory.Feature,
                        $"Can't download resource '{resourceSelectorPackageModel.Id}'. It will not be updated.",
                        exception);
                }

                // Cancellation is checked only after a download attempt. Packages not yet reached
                // are left unchanged.
                if (StopToken.IsCancellationRequested)
                    return;
            }
        }

        /// <summary>
        /// Returns false and logs when the provider has no package with the model's id. Otherwise
        /// it copies CRC, locale, size and version, but not the URL, and returns true.
        /// </summary>
        private bool UpdateResourceProviderPackage(ResourceSelectorPackageModel resourceSelectorPackageModel)
        {
            var resourceProviderPackage = _remoteAssetsProvider.GetPackage(resourceSelectorPackageModel.Id);

            if (resourceProviderPackage == null)
            {
                Log.Error(LogCategory.Feature, $"There is not item with id '{resourceSelectorPackageModel.Id}' in ExtendedRemoteAssetsProvider'. It will not be updated.");
                return false;
            }

            ResourceSelectorControllerHelpers.UpdateResourceProviderRemoteAssetsPackage(resourceProviderPackage, resourceSelectorPackageModel);
            return true;
        }

        private bool UpdateBundleRepositoryPackage(ResourceSelectorPackageModel resourceSelectorPackageModel, RemoteResourceBundle<string, RemoteAssetsPackage> resourceBundle)
        {
            // A null bundle and a bundle with no resource of that BundleId both give null, so both
            // are logged and return false.
            var package = resourceBundle?.Resources.FirstOrDefault(p => p.BundleId == resourceSelectorPackageModel.Id);

            if (package == null)
            {
                Log.Error(LogCategory.Feature, $"There is not item with id '{resourceSelectorPackageModel.Id}' in BundleRepository. It will not be updated.");
                return false;
            }

            ResourceSelectorControllerHelpers.UpdateRemoteAssetsPackage(package, resourceSelectorPackageModel);
            return true;
        }

        /// <summary>
        /// Keeps the provider packages whose Tags contain the tag exactly. No match returns the
        /// shared empty array; otherwise the helper builds one model per package, in provider
        /// order.
        /// </summary>
        private ResourceSelectorPackageModel[] GetResourceSelectorPackageModels(Assets assetMap, string assetTag)
        {
            var resources =
                _remoteAssetsProvider.GetRemotePackages()
                    .Where(package => package.Tags.Contains(assetTag))
                    .ToArray();

            return resources.Length == 0
                ? Array<ResourceSelectorPackageModel>.Empty
                : ResourceSelectorControllerHelpers.GetResourceSelectorPackageModels(assetMap, resources);
        }

        private IViewContext GetViewContext()
        {
            // When the current view context is locked, the flow works in a new child context
            // instead.
            return _observableViewContext.ViewContext.IsLocked
                ? _observableViewContext.ViewContext.CreateChild()
                : _observableViewContext.ViewContext;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
