/*
 * Loads what the widget needs before it shows: a fixed remote asset bundle, then, for the active
 * chase, two misc sprites and two hunt icon sheets whose asset ids come from the config provider.
 * Both methods report a failed load or cancellation by returning false; LoadDynamicAssets also
 * returns false when there is no active chase. The initial chase model is stored only after every
 * step of LoadDynamicAssets succeeds.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Config;
using BRITEVEX.XHunt.Common.Interactor;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Widget.Storage;

namespace BRITEVEX.XHunt.Widget.Interactor
{
  public class XHuntWidgetLoadingInteractor : IXHuntWidgetLoadingInteractor
  {
    private readonly IRemoteAssetsHandler _remoteAssetsHandler;
    private readonly IGetActiveChaseCommand _getActiveChaseCommand;
    private readonly IXHuntWidgetStorageMutator _widgetStorage;
    private readonly IXHuntDynamicAssetProvider _assetProvider;
    private readonly IXHuntConfigProvider _configProvider;

    public XHuntWidgetLoadingInteractor(IRemoteAssetsHandler remoteAssetsHandler,
      IGetActiveChaseCommand getActiveChaseCommand,
      IXHuntWidgetStorageMutator widgetStorage,
      IXHuntDynamicAssetProvider assetProvider,
      IXHuntConfigProvider configProvider)
    {
      _remoteAssetsHandler = remoteAssetsHandler;
      _getActiveChaseCommand = getActiveChaseCommand;
      _widgetStorage = widgetStorage;
      _assetProvider = assetProvider;
      _configProvider = configProvider;
    }

    public async Task<bool> LoadStaticAssets(CancellationToken cancellationToken)
    {
      return await _remoteAssetsHandler.RequestAndWait("xhunt-widget", cancellationToken);
    }

    public async Task<bool> LoadDynamicAssets(CancellationToken cancellationToken)
    {
      // The token is passed into each call and also checked after each await, so a token cancelled
      // mid-load stops the next stage.
      var activeChaseState = await _getActiveChaseCommand.Execute(true, cancellationToken);
      
      if (activeChaseState == null || cancellationToken.IsCancellationRequested)
        return false;

      var miscAssetId = _configProvider.GetMiscAssetId(activeChaseState.Id);
      bool result;

      var miscSpriteNames = new[] { "xhunt_widget_bg1", "xhunt_widget_bg2" };
      result = await _assetProvider.InitializeAssets(miscAssetId, miscSpriteNames, cancellationToken);
      
      if (cancellationToken.IsCancellationRequested || !result)
        return false;

      var spriteAssetId = _configProvider.GetAssetId(activeChaseState.Id);
      // "hunt_icon_big" is the sheet that XHuntWidgetNotificationInteractor.HuntIcon later asks
      // the asset provider for.
      var spriteSheetNames = new[] { "hunt_icon", "hunt_icon_big" };
      result = await _assetProvider.InitializeAssets(spriteAssetId, spriteSheetNames, cancellationToken);

      if (cancellationToken.IsCancellationRequested || !result)
        return false;

      // The model starts from the chase's id, end date, current steps and configured total steps;
      // the remaining arguments are fixed values, not taken from the chase.
      var stepChangedModel = new XHuntStepChangedModel(activeChaseState.Id, activeChaseState.EndDate, activeChaseState.Steps, 
        activeChaseState.Config.TotalSteps, null, null, null, 0, true);
      _widgetStorage.SetInitialChaseUpdateStateArgs(stepChangedModel);
      return true;
    }
  }
}
