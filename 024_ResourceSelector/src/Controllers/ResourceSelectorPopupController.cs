/*
 * Shows a popup of resource packages and completes with whatever array the popup closes with. On
 * start it shows a loading overlay while waiting for the remote assets tagged ResourceSelector. It
 * then creates the popup, gives it the title and models set beforehand, and subscribes to its
 * change and reset clicks. A change click opens a version selector as a child controller and
 * copies the chosen artifact's metadata into the matching model, while a reset click copies the
 * metadata from the asset map package instead. SetTitle, SetAssetMap and SetModel are meant to be
 * called before start, since the popup setup and both handlers read those fields without null
 * checks.
 */
using System;
using System.Linq;
using Autofac;
using Core;
using Core.Utils.Extensions;
using ResourceSelector.View.Popup.ResourceSelector;
using ResourceSelector.View.ViewDto.ResourceSelector;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using XLog;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions.Assets.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using Monosyne.Threading;
using Monosyne.Scene.V3;
using Core.Utils;
using ResourceSelector.Service.Model;

namespace ResourceSelector.Controllers
{
    /// <summary>
    /// Completes with an array of package models, and every early exit or cancelled path completes
    /// with Array&lt;ResourceSelectorPackageModel&gt;.Empty rather than null.
    /// </summary>
    public class ResourceSelectorPopupController : ControllerWithResultBase<ResourceSelectorPackageModel[]>
    {
        /// <summary>
        /// Tag passed to RequestAndWait, and the popup is shown only if the assets under this tag
        /// load.
        /// </summary>
        private const string AssetTag = "ResourceSelector";
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly UIFactory _uiFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly ControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ExtendedRemoteAssetsProvider _extendedRemoteAssetsProvider;
        private readonly IThreadEnvironment _threadEnvironment;
        private string _title;
        /// <summary>
        /// Source of the original package metadata used by the reset action, and it is dereferenced
        /// without a check when a reset is clicked.
        /// </summary>
        private Assets _assetMap;
        /// <summary>
        /// Both click handlers edit the element objects of this array in place, so its models
        /// change while the popup is open.
        /// </summary>
        private ResourceSelectorPackageModel[] _resourceSelectorPackageModels;

        /// <summary>
        /// Assigned only after the popup is created successfully, and OnStop checks it for null
        /// because start can return before that.
        /// </summary>
        private ResourceSelectorPopup _resourceSelectorPopup;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ResourceSelectorPopupController));

        public ResourceSelectorPopupController(IRemoteAssetsHandler remoteAssetsHandler,
            UIFactory uiFactory,
            IObservableViewContext observableViewContext,
            ControllerFactory controllerFactory,
            IOverlayFactory overlayFactory,
            ExtendedRemoteAssetsProvider extendedRemoteAssetsProvider,
            IThreadEnvironment threadEnvironment)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _observableViewContext = observableViewContext;
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _extendedRemoteAssetsProvider = extendedRemoteAssetsProvider;
            _threadEnvironment = threadEnvironment;
        }

        public void SetTitle(string title)
        {
            _title = title;
        }

        public void SetAssetMap(Assets assetMap)
        {
            _assetMap = assetMap;
        }
        
        public void SetModel(ResourceSelectorPackageModel[] resourceSelectorPackageModels)
        {
            _resourceSelectorPackageModels = resourceSelectorPackageModels;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// This is async void, so the result is delivered only through Complete, and each return
        /// path below calls it once.
        /// </summary>
        protected override async void OnStart()
        {
            var viewContext = GetViewContext();
            // The overlay covers the wait for remote assets and is disposed before either outcome
            // is checked.
            var overlay = _overlayFactory.Show(viewContext);
            var assetLoaded = await _remoteAssetsHandler.RequestAndWait(AssetTag, StopToken);

            await _threadEnvironment.To(false);
            overlay.Dispose();

            // Cancellation and a failed load both end with an empty result, and only the failed
            // load is logged.
            if (StopToken.IsCancellationRequested || !assetLoaded)
            {
                if (!assetLoaded)
                {
                    Log.Warn(LogCategory.Feature, $"Resource by asset tag '{AssetTag}' is not loaded. Resource Selector popup will not be shown.");
                }

                Complete(Array<ResourceSelectorPackageModel>.Empty);
                return;
            }

            // result.Key reports whether creation succeeded and result.Value holds the popup, and
            // a stop during creation also ends with an empty result.
            var result = await _uiFactory.TryCreateAndInitializeAsync<ResourceSelectorPopup>();
            if (StopToken.IsCancellationRequested || !result.Key)
            {
                if (!result.Key)
                {
                    Log.Warn(LogCategory.Feature, "Can't initialize Resource Selector popup. It will not be shown.");
                }

                Complete(Array<ResourceSelectorPackageModel>.Empty);
                return;
            }

            _resourceSelectorPopup = result.Value;

            _resourceSelectorPopup.SetTitle(_title);
            _resourceSelectorPopup.SetModel(_resourceSelectorPackageModels);
            // Subscribed before the popup is shown so clicks are handled while it is open, and
            // OnStop removes both handlers.
            _resourceSelectorPopup.ResourceChangeClicked += ResourceSelectorPopup_OnResourceChangeClicked;
            _resourceSelectorPopup.ResourceResetClicked += ResourceSelectorPopup_OnResourceResetClicked;

            // The factory lambda returns the already created instance, so the popup configured
            // above is the one shown.
            var showResult = await viewContext.CreateAndShowPopup(
                () => _resourceSelectorPopup,
                StopToken,
                ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());

            // The comparison is by reference against the shared empty array, so a different
            // zero-length array returned by the popup goes to the else branch and is passed
            // through unchanged.
            if (StopToken.IsCancellationRequested || showResult.IsCancelled || showResult.Result == Array<ResourceSelectorPackageModel>.Empty)
            {
                Complete(Array<ResourceSelectorPackageModel>.Empty);
            }
            else
            {
                Complete(showResult.Result);
            }
        }

        

        /// <summary>
        /// Only removes the click handlers and does not close the popup.
        /// </summary>
        protected override void OnStop()
        {
            if (_resourceSelectorPopup == null)
            {
                return;
            }
            
            _resourceSelectorPopup.ResourceChangeClicked -= ResourceSelectorPopup_OnResourceChangeClicked;
            _resourceSelectorPopup.ResourceResetClicked -= ResourceSelectorPopup_OnResourceResetClicked;
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Restores the clicked package's fields from the asset map while the popup is kept from
        /// closing. First throws if no model has the given Id. If the asset map has no matching
        /// package, the model keeps its values but UpdateItemModel still refreshes it.
        /// </summary>
        private void ResourceSelectorPopup_OnResourceResetClicked(string resourcePackageId)
        {
            _resourceSelectorPopup.SetPopupCantBeClosableState(true);
            ResourceSelectorPackageModel currentResourceSelectorPackageModel =
                _resourceSelectorPackageModels.First(model => model.Id == resourcePackageId);

            UpdateResourceSelectorPopupModelWithAssetMapPackage(currentResourceSelectorPackageModel);
            _resourceSelectorPopup.UpdateItemModel(currentResourceSelectorPackageModel);
            _resourceSelectorPopup.SetPopupCantBeClosableState(false);
        }

        /// <summary>
        /// Locks closing, then awaits a version selector opened as a child of this controller, and
        /// applies the picked artifact to the clicked model.
        /// </summary>
        private async void ResourceSelectorPopup_OnResourceChangeClicked(string resourcePackageId)
        {
            _resourceSelectorPopup.SetPopupCantBeClosableState(true);
            var viewContext = GetViewContext();
            ResourceSelectorPackageModel currentResourceSelectorPackageModel =
                _resourceSelectorPackageModels.First(model => model.Id == resourcePackageId);
            
            var selectedVersionResult =  await
                _controllerFactory.CreateAndAddController<VersionSelectorPopupController, ArtifactItemModel>(this,
                    _overlayFactory,
                    controller =>
                    {
                        // The selector receives the package id, its artifactory id and the current
                        // version and locale.
                        controller.SetResourceId(currentResourceSelectorPackageModel.Id, currentResourceSelectorPackageModel.ArtifactoryResourceId);
                        controller.SetCurrentItem(currentResourceSelectorPackageModel.Version, currentResourceSelectorPackageModel.Locale);
                    }, viewContext: viewContext, cancellationToken: StopToken);

            // A stop, a cancelled selector or an empty selection leaves the model untouched and
            // only unlocks closing.
            if (StopToken.IsCancellationRequested || selectedVersionResult.IsCancelled || selectedVersionResult.Result == ArtifactItemModel.Empty)
            {
                _resourceSelectorPopup.SetPopupCantBeClosableState(false);
                return;
            }
            
            UpdateResourceSelectorPopupModelWithArtifact(currentResourceSelectorPackageModel, selectedVersionResult.Result);
            
            _resourceSelectorPopup.UpdateItemModel(currentResourceSelectorPackageModel);
            _resourceSelectorPopup.SetPopupCantBeClosableState(false);
        }

        /// <summary>
        /// Copies the artifact's properties onto the model and marks it as needing an update and
        /// highlighted, and a later reset clears the highlight again.
        /// </summary>
        private void UpdateResourceSelectorPopupModelWithArtifact(ResourceSelectorPackageModel currentResourceSelectorPackageModel, ArtifactItemModel selectedArtifactItemModel)
        {
            currentResourceSelectorPackageModel.Locale = selectedArtifactItemModel.Properties.Locale;
            currentResourceSelectorPackageModel.Version = selectedArtifactItemModel.Properties.Version;
            // Convert.ToInt32 throws if the size cannot be represented as an int.
            currentResourceSelectorPackageModel.Size = Convert.ToInt32(selectedArtifactItemModel.Properties.Size);
            currentResourceSelectorPackageModel.Crc32 = selectedArtifactItemModel.Properties.Crc32;
            // The artifact Uri gets a fixed suffix, so a Uri of "U" becomes "U!/package.bip".
            currentResourceSelectorPackageModel.Uri = $"{selectedArtifactItemModel.Uri}!/package.bip";
            currentResourceSelectorPackageModel.NeedsUpdate = true;
            currentResourceSelectorPackageModel.IsHighlighted = true;
        }
        
        /// <summary>
        /// The asset map is searched by the id returned from GetAssetMapResourceId, not by the
        /// model Id itself.
        /// </summary>
        private void UpdateResourceSelectorPopupModelWithAssetMapPackage(ResourceSelectorPackageModel currentResourceSelectorPackageModel)
        {
            var assetMapResourceId = ResourceSelectorControllerHelpers.GetAssetMapResourceId(currentResourceSelectorPackageModel.Id);

            var assetMapPackage = _assetMap.Packages.FirstOrDefault(package => package.Id == assetMapResourceId);
            if (assetMapPackage == null)
            {
                return;
            }
            
            currentResourceSelectorPackageModel.Locale = assetMapPackage.Locale;
            currentResourceSelectorPackageModel.Version = assetMapPackage.Version;
            currentResourceSelectorPackageModel.Size = assetMapPackage.Size;
            currentResourceSelectorPackageModel.Crc32 = assetMapPackage.Crc32;
            currentResourceSelectorPackageModel.Uri = GetResetUrl(currentResourceSelectorPackageModel.Id, assetMapPackage);
            // NeedsUpdate stays true after a reset just as after a change, and only IsHighlighted
            // differs.
            currentResourceSelectorPackageModel.NeedsUpdate = true;
            currentResourceSelectorPackageModel.IsHighlighted = false;
        }

        /// <summary>
        /// Builds a package descriptor from the file name the provider holds for this resource and
        /// from the asset map metadata, using the resource id as BundleId, then lets the provider
        /// resolve its URI.
        /// </summary>
        private string GetResetUrl(string resourceId, Package assetMapPackage)
        {
            var offlinePackage = new RemoteAssetsPackage(_extendedRemoteAssetsProvider.GetPackage(resourceId).FileName)
            {
                Crc32 = assetMapPackage.Crc32,
                Locale = assetMapPackage.Locale,
                Version = assetMapPackage.Version,
                Size = assetMapPackage.Size,
                BundleId = resourceId,
            };

            return _extendedRemoteAssetsProvider.ResolveUri(offlinePackage);
        }

        /// <summary>
        /// When the shared view context is locked, a new child of it is used instead of the context
        /// itself.
        /// </summary>
        private IViewContext GetViewContext()
        {
            return _observableViewContext.ViewContext.IsLocked ?
                _observableViewContext.ViewContext.CreateChild() :
                _observableViewContext.ViewContext;
        }
    }
}
