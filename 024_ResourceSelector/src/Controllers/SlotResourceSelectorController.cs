/*
 * Runs a one-shot flow that lets the user choose remote resource packages for a single slot and
 * then applies those choices. OnStart checks that the slot is V3, reads the slot's asset map from
 * settings storage, builds selector models from the provider's packages for the slot and shows
 * them in a child ResourceSelectorPopupController. The chosen models are written into both the
 * assets provider's package and the bundle repository's package, and only then is the bundle
 * downloaded and marked cached. SetSlotId has to be called before start, because every lookup is
 * keyed on _slotId. Each branch that returns calls Complete with Unit.Nothing, so the caller gets
 * no result data.
 */
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Settings;
using Core.Utils;
using Monosyne.Scene.V3;
using RemoteResources;
using ResourceSelector.View.ViewDto.ResourceSelector;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.Games;
using BRITEVEX.RemoteResourcesExtensions;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using BRITEVEX.RemoteResourcesExtensions.Assets.Model;
using BRITEVEX.TextResources;
using XLog;
using GameAssets = BRITEVEX.RemoteResourcesExtensions.Assets.Model.Assets;

namespace ResourceSelector.Controllers
{
  public class SlotResourceSelectorController : ControllerWithResultBase
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotResourceSelectorController));

    private readonly ExtendedRemoteAssetsProvider _remoteAssetsProvider;
    private readonly IOverlayFactory _overlayFactory;
    private readonly IObservableViewContext _observableViewContext;
    private readonly UIFactory _uiFactory;
    private readonly RemoteResourceBundleRepository<string, RemoteAssetsPackage> _bundleRepository;
    private readonly RemoteResourceDownloader<string, RemoteAssetsPackage> _remoteResourceDownloader;
    private readonly ProgressReporter<string> _progressReporter;
    private readonly IKeyValueStorage _settingsFileStorage;
    private readonly IGamesProvider _gamesProvider;
    private readonly Monosyne.Threading.IThreadEnvironment _threadEnvironment;
    private readonly ControllerFactory _controllerFactory;
    /// <summary>
    /// The slot being edited. It stays 0 until SetSlotId is called, and it feeds the V3 check, the
    /// settings file name, the provider queries, the game lookup and every log message.
    /// </summary>
    private int _slotId;

    public SlotResourceSelectorController(
      ExtendedRemoteAssetsProvider remoteAssetsProvider,
      IOverlayFactory overlayFactory,
      IObservableViewContext observableViewContext,
      UIFactory uiFactory,
      RemoteResourceBundleRepository<string, RemoteAssetsPackage> bundleRepository,
      RemoteResourceDownloader<string, RemoteAssetsPackage> remoteResourceDownloader,
      ProgressReporter<string> progressReporter,
      IKeyValueStorage settingsFileStorage,
      IGamesProvider gamesProvider,
      Monosyne.Threading.IThreadEnvironment threadEnvironment,
      ControllerFactory controllerFactory)
    {
      _remoteAssetsProvider = remoteAssetsProvider;
      _overlayFactory = overlayFactory;
      _observableViewContext = observableViewContext;
      _uiFactory = uiFactory;
      _bundleRepository = bundleRepository;
      _remoteResourceDownloader = remoteResourceDownloader;
      _progressReporter = progressReporter;
      _settingsFileStorage = settingsFileStorage;
      _gamesProvider = gamesProvider;
      _threadEnvironment = threadEnvironment;
      _controllerFactory = controllerFactory;
    }

    public void SetSlotId(int slotId)
    {
      _slotId = slotId;
    }

    protected override void OnInitialize()
    {
      // do nothing
    }

    /// <summary>
    /// This is async void, so an exception that is not caught here goes to the synchronization
    /// context and not to the caller; the end of the flow is reported only through Complete.
    /// </summary>
    protected override async void OnStart()
    {
      var viewContext = GetViewContext();

      // A non-V3 slot gets a one-button informational popup, and the controller completes without
      // touching any resources.
      if (!ResourceVersionProvider.IsV3(_slotId))
      {
        await viewContext.CreateAndShowPopup(() => _uiFactory.CreateAndInitialize<GenericPopup>()
            .WithOneButton(AppResources.Popups_btnName_Ok, "Resource Selector",
              $"Slot '{_slotId}' resources are not V3, they couldn't be changed in a way from artifactory."),
          StopToken, ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());

        Complete(Monosyne.Unit.Nothing);
        return;
      }

      // The asset map is read per slot; for example, slot 42 reads "game42.json" from settings
      // storage.
      var slotGameMapAssetsFileName = $"game{_slotId}.json";
      var gameAssets = _settingsFileStorage.Get<GameAssets>(slotGameMapAssetsFileName);

      // The result is empty when the provider has no packages for this slot; in that case no popup
      // is shown.
      var resourceSelectorPackageModels = GetResourceSelectorPackageModels(gameAssets);
      if(resourceSelectorPackageModels.Length == 0)
      {
        Log.Warn(LogCategory.Feature, $"There are no resources for slot '{_slotId}'. Resource Selector popup will not be shown.");
        Complete(Monosyne.Unit.Nothing);
        return;
      }

      // The game model is used only to build the popup title inside the configuration lambda.
      var gameModel = _gamesProvider.GamesRepository.GetById(_slotId);

      // The child popup controller is configured before it starts, and its result is the array of
      // package models the user confirmed.
      var operationResult =
        await
          this.CreateAndAddController<ResourceSelectorPopupController, ResourceSelectorPackageModel[]>(
            _controllerFactory,
            _overlayFactory,
            controller =>
            {
              controller.SetTitle($"Resource Selector for '{gameModel.Name}' ({_slotId})");
              controller.SetModel(resourceSelectorPackageModels);
              controller.SetAssetMap(gameAssets);
            },
            viewContext: viewContext, cancellationToken: StopToken);

      // The result is compared by reference with Array<ResourceSelectorPackageModel>.Empty, so
      // only that instance ends the flow here. Any other zero-length array still reaches
      // UpdateResources, which returns early.
      if (StopToken.IsCancellationRequested || operationResult.IsCancelled || operationResult.Result == Array<ResourceSelectorPackageModel>.Empty)
      {
        Complete(Monosyne.Unit.Nothing);
        return;
      }

      // The overlay covers the whole update and is disposed when the using block ends, which is
      // after the context switch below.
      using (_overlayFactory.Show(viewContext))
      {
        try
        {
          // Failures from the updates are logged and swallowed, so the flow still switches
          // context, hides the overlay and completes.
          await UpdateResources(operationResult.Result);
        }
        catch (System.Exception exception)
        {
          Log.Error(LogCategory.Feature, $"Can't update resources for slot '{_slotId}'.", exception);
        }
        // Resumes on the thread of _threadEnvironment after the downloads, so disposing the
        // overlay and calling Complete run there and not on the download continuation's thread.
        await Monosyne.Threading.SwitchContext.To(_threadEnvironment, false);
      }

      Complete(Monosyne.Unit.Nothing);
    }

    protected override void OnStop()
    {
      // do nothing
    }

    protected override void OnDispose()
    {
      // do nothing
    }

    /// <summary>
    /// For each chosen model, both copies of its package are patched. The bundle is re-downloaded
    /// and marked CachedAndValidated only when both copies were found. A model missing from either
    /// source is logged and skipped, and cancellation after a download stops the remaining models
    /// without marking the current bundle.
    /// </summary>
    private async Task UpdateResources(ResourceSelectorPackageModel[] resourceSelectorPackageModels)
    {
      if (resourceSelectorPackageModels.Length == 0)
        return;

      foreach (var resourceSelectorPackageModel in resourceSelectorPackageModels)
      {
        // The bundle may be null; UpdateBundleRepositoryPackage handles that through the
        // null-conditional access.
        var resourceBundle = _bundleRepository.Get<RemoteResourceBundle<string, RemoteAssetsPackage>>(resourceSelectorPackageModel.Id);

        // Both updates run before the check, so one copy can be changed even when the other is
        // missing and the download is skipped.
        var hasResourceProviderPackage = UpdateResourceProviderPackage(resourceSelectorPackageModel);
        var hasBundleRepositoryPackage = UpdateBundleRepositoryPackage(resourceSelectorPackageModel, resourceBundle);

        if (!hasBundleRepositoryPackage || !hasResourceProviderPackage)
          continue;

        // Downloads run one after another, never in parallel.
        await _remoteResourceDownloader.Download(resourceBundle.Id);
        if (StopToken.IsCancellationRequested)
          return;

        _progressReporter.SetState(resourceBundle.Id, ProgressState.CachedAndValidated);
      }
    }

    /// <summary>
    /// Takes the first provider package for this slot whose BundleId equals the model Id, applies
    /// the model to it and returns whether such a package existed.
    /// </summary>
    private bool UpdateResourceProviderPackage(ResourceSelectorPackageModel resourceSelectorPackageModel)
    {
      var remoteAssetsPackage =
        _remoteAssetsProvider.GetResourcePackages(_slotId)
          .FirstOrDefault(package => package.BundleId == resourceSelectorPackageModel.Id);

      if (remoteAssetsPackage == null)
      {
        Log.Error(LogCategory.Feature,
          $"There is not item with id '{resourceSelectorPackageModel.Id}' in ExtendedRemoteAssetsProvider for slot '{_slotId}'. It will not be updated.");
        return false;
      }

      ResourceSelectorControllerHelpers.UpdateResourceProviderRemoteAssetsPackage(remoteAssetsPackage, resourceSelectorPackageModel);
      return true;
    }

    private bool UpdateBundleRepositoryPackage(ResourceSelectorPackageModel resourceSelectorPackageModel, RemoteResourceBundle<string, RemoteAssetsPackage> resourceBundle)
    {
      // A null bundle yields null here and is reported the same way as a bundle without a matching
      // package.
      var remoteAssetsPackage =
        resourceBundle?.Resources
          .FirstOrDefault(package => package.BundleId == resourceSelectorPackageModel.Id);
      if (remoteAssetsPackage == null)
      {
        Log.Error(LogCategory.Feature,
          $"There is not item with id '{resourceSelectorPackageModel.Id}' in BundleRepository for slot '{_slotId}'. It will not be updated.");
        return false;
      }

      ResourceSelectorControllerHelpers.UpdateRemoteAssetsPackage(remoteAssetsPackage, resourceSelectorPackageModel);
      return true;
    }

    private IViewContext GetViewContext()
    {
      // A locked context is not used directly; a child is created instead, and its default
      // CancellationToken can never be cancelled.
      return _observableViewContext.ViewContext.IsLocked
        ? _observableViewContext.ViewContext.CreateChild(new System.Threading.CancellationToken())
        : _observableViewContext.ViewContext;
    }

    private ResourceSelectorPackageModel[] GetResourceSelectorPackageModels(GameAssets slotGameMapAssets)
    {
      // The packages are materialized once so the emptiness check and the helper see the same set;
      // with no packages the helper is not called at all.
      var remoteAssetsPackages = _remoteAssetsProvider.GetResourcePackages(_slotId).ToArray();
      return remoteAssetsPackages.Length != 0
        ? ResourceSelectorControllerHelpers.GetResourceSelectorPackageModels(slotGameMapAssets, remoteAssetsPackages)
        : Array<ResourceSelectorPackageModel>.Empty;
    }
  }
}
