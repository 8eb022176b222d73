/*
 * Shows a popup listing every distinct asset tag across the remote packages and completes with the
 * name of the chosen tag. Tags are gathered from ExtendedRemoteAssetsProvider, and then the popup
 * is created, filled and shown in the current view context, or in a child of it when that context
 * is locked. Each branch that ends without a selection completes with string.Empty: no tags,
 * failed popup creation, cancellation, or a popup result that is not completed. An empty string
 * therefore stands for no choice.
 */
using System.Linq;
using Monosyne.Scene.V3;
using ResourceSelector.View.Popup.TagSelector;
using ResourceSelector.View.ViewDto.SimpleSelector;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using XLog;

namespace ResourceSelector.Controllers
{
  public class TagSelectorPopupController : ControllerWithResultBase<string>
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TagSelectorPopupController));

    private readonly ExtendedRemoteAssetsProvider _remoteAssetsProvider;
    private readonly UIFactory _uiFactory;
    private readonly IObservableViewContext _observableViewContext;

    public TagSelectorPopupController(ExtendedRemoteAssetsProvider remoteAssetsProvider, UIFactory uiFactory, IObservableViewContext observableViewContext)
    {
      _remoteAssetsProvider = remoteAssetsProvider;
      _uiFactory = uiFactory;
      _observableViewContext = observableViewContext;
    }

    protected override void OnInitialize()
    {
      // do nothing
    }

    protected override async void OnStart()
    {
      // Tags from all packages are flattened, and Distinct collapses duplicates into one item
      // each.
      var assetTagSelectItemModels = _remoteAssetsProvider.GetRemotePackages()
        .SelectMany(package => package.Tags)
        .Distinct()
        .Select(tag => new SelectItemModel { Name = tag })
        .ToArray();

      if (assetTagSelectItemModels.Length == 0)
      {
        Log.Error(LogCategory.Feature, "There are no AssetTags. Tag Selector popup will not be shown.");
        Complete(string.Empty);
        return;
      }

      // The returned pair carries a success flag in Key and the created popup in Value.
      var popupCreationResult = await _uiFactory.TryCreateAndInitializeAsync<TagSelectorPopup>(null);
      // Cancellation alone completes quietly; only a failed popup creation is logged.
      if (StopToken.IsCancellationRequested || !popupCreationResult.Key)
      {
        if (!popupCreationResult.Key)
          Log.Warn(LogCategory.Feature, "Can't initialize Tag Selector popup. It will not be shown.");

        Complete(string.Empty);
        return;
      }

      var tagSelectorPopup = popupCreationResult.Value;
      tagSelectorPopup.WithTitle("Select AssetTag for changing");
      tagSelectorPopup.WithItems(assetTagSelectItemModels);

      // Uses the same locked-context rule as in the slot controller: a child with a
      // CancellationToken that is never cancelled.
      var viewContext = _observableViewContext.ViewContext.IsLocked
        ? _observableViewContext.ViewContext.CreateChild(new System.Threading.CancellationToken())
        : _observableViewContext.ViewContext;

      var operationResult = await viewContext.CreateAndShowPopup<SelectItemModel, AbstractNode>(
        () => tagSelectorPopup,
        StopToken, ViewContext.ShowingBehaviors<AbstractNode>.DefaultShowingBehavior());

      // Any outcome other than a completed selection, such as dismissal or cancellation, yields
      // string.Empty.
      if (StopToken.IsCancellationRequested || !operationResult.IsCompleted)
      {
        Complete(string.Empty);
        return;
      }

      // The selected item's Name is the tag string that was copied in when the items were built.
      Complete(operationResult.Result.Name);
    }

    protected override void OnStop()
    {
      // do nothing
    }

    protected override void OnDispose()
    {
      // do nothing
    }
  }
}
