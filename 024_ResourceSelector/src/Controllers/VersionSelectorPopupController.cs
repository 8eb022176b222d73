/*
 * Shows a popup listing the artifact versions found for a package and completes with the artifact
 * the user picks, or with ArtifactItemModel.Empty. SetResourceId, and optionally SetCurrentItem,
 * must be called before the controller starts, because OnStart reads those fields. OnStart creates
 * the popup and shows an overlay while artifacts are fetched. It then returns to the thread
 * environment to drop the overlay, fill the popup and await the user's choice. Cancellation,
 * failed popup creation, an Empty artifact model, a popup that does not complete, or a pick equal
 * to the current version and locale all end with the empty result.
 */
using System;
using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Components.Layout;
using Monosyne.Threading;
using ResourceSelector.Service;
using ResourceSelector.Service.Model;
using ResourceSelector.View.Popup.VersionSelector;
using ResourceSelector.View.ViewDto.VersionSelector;
using SF.Common.Logging;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using XLog;

namespace ResourceSelector.Controllers
{
    public class VersionSelectorPopupController : ControllerWithResultBase<ArtifactItemModel>
    {
        private readonly IObservableViewContext _observableViewContext;
        private readonly UIFactory _uiFactory;
        private readonly IArtifactoryService _artifactoryService;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IThreadEnvironment _threadEnvironment;

        private static readonly Logger Log = LogManager.Default.GetLogger("VersionSelectorPopupController");

        private string _packageId;
        private string _artifactoryPackageId;
        private string _currentItemVersion;
        private string _currentItemLocale;

        public VersionSelectorPopupController(
            IObservableViewContext observableViewContext,
            UIFactory uiFactory,
            IArtifactoryService artifactoryService,
            IOverlayFactory overlayFactory,
            IThreadEnvironment threadEnvironment)
        {
            _observableViewContext = observableViewContext;
            _uiFactory = uiFactory;
            _artifactoryService = artifactoryService;
            _overlayFactory = overlayFactory;
            _threadEnvironment = threadEnvironment;
        }

        public void SetResourceId(string packageId, string artifactoryPackageId)
        {
            _packageId = packageId;
            _artifactoryPackageId = artifactoryPackageId;
        }

        public void SetCurrentItem(string version, string locale)
        {
            _currentItemVersion = version;
            _currentItemLocale = locale;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            var revisionSelectorPopupResult = await _uiFactory.TryCreateAndInitializeAsync<VersionSelectorPopup>();
            if (StopToken.IsCancellationRequested || !revisionSelectorPopupResult.Key)
            {
                if (!revisionSelectorPopupResult.Key)
                {
                    Log.Warn(LogCategory.Feature, $"Can't initialize Version Selector popup. It will not be shown.");
                }

                Complete(ArtifactItemModel.Empty);
                return;
            }

            // A locked view context is not used directly; instead the overlay and popup go into a
            // child context created with a token that can never be cancelled.
            var viewContext = _observableViewContext.ViewContext.IsLocked
                ? _observableViewContext.ViewContext.CreateChild(new System.Threading.CancellationToken())
                : _observableViewContext.ViewContext;

            var completionSource = _overlayFactory.Show(viewContext);
            var artifactInfosModel = ArtifactModel.Empty;
            try
            {
                // Service exceptions are only logged, which leaves the model as Empty so the check
                // after the context switch ends the flow.
                artifactInfosModel = await _artifactoryService.GetArtifactInfos(_artifactoryPackageId);
            }
            catch (Exception e)
            {
                Log.Warn(LogCategory.Feature, $"Can't get artifacts: {e}");
            }

            // The await above may resume elsewhere, so execution returns to the thread environment
            // before the overlay is disposed and the popup is touched.
            await SwitchContext.To(_threadEnvironment);
            completionSource.Dispose();

            if (StopToken.IsCancellationRequested || artifactInfosModel == ArtifactModel.Empty)
            {
                if (artifactInfosModel == ArtifactModel.Empty)
                {
                    Log.Warn(LogCategory.Feature, "There are no artifacts. Version Selector popup will not be shown.");
                }

                Complete(ArtifactItemModel.Empty);
                return;
            }

            var revisionSelectorPopup = revisionSelectorPopupResult.Value;
            revisionSelectorPopup.WithTitle(_packageId);
            revisionSelectorPopup.WithItems(GetRevisionList(artifactInfosModel));
            // The preselection label uses the same "Version (Locale)" form as the start of each
            // item name built in GetRevisionList.
            if (!string.IsNullOrEmpty(_currentItemVersion) && !string.IsNullOrEmpty(_currentItemLocale))
            {
                revisionSelectorPopup.WithSelectedItem($"{_currentItemVersion} ({_currentItemLocale})");
            }

            var result = await viewContext.CreateAndShowPopup<VersionItemModel, AbstractNode>(
                () => revisionSelectorPopup,
                StopToken,
                ViewContext.ShowingBehaviors<AbstractNode>.NoFadeShowingBehavior());
            // IsVersionLocaleChanged returns true when the pick equals the current version and
            // locale, so picking the current item completes with Empty.
            if (StopToken.IsCancellationRequested || !result.IsCompleted ||  IsVersionLocaleChanged(result.Result))
            {
                Complete(ArtifactItemModel.Empty);
                return;
            }

            var selectedItem = result.Result;
            // The pick is mapped back to an artifact by version, locale and created time, and
            // First throws InvalidOperationException if no result matches.
            var artifactItemModel = artifactInfosModel.Results.First(model =>
                model.Properties.Version == selectedItem.Version && model.Properties.Locale == selectedItem.Locale
                && model.Created == selectedItem.Created);

            Complete(artifactItemModel);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Each artifact becomes one item labelled "Version (Locale) - date", sorted by locale and
        /// then newest first. For example, items for de, en at 10:00 and en at 09:00 come out as
        /// de, then en 10:00, then en 09:00.
        /// </summary>
        private static VersionItemModel[] GetRevisionList(ArtifactModel artifactInfosModel)
        {
            return artifactInfosModel.Results.Select(model => new VersionItemModel
            {
                Name = $"{model.Properties.Version} ({model.Properties.Locale}) - {model.Created:dd/MM/yyyy hh:mm:ss}",
                Version = model.Properties.Version,
                Locale = model.Properties.Locale,
                Created = model.Created
            }).OrderBy(model => model.Locale).ThenByDescending(model => model.Created).ToArray();
        }

        /// <summary>
        /// Compares against the fields set by SetCurrentItem. If that was never called, both fields
        /// are null, so a result whose version and locale are also null counts as equal.
        /// </summary>
        private bool IsVersionLocaleChanged(VersionItemModel popupResult)
        {
            return popupResult.Version == _currentItemVersion && popupResult.Locale == _currentItemLocale;
        }
    }
}
