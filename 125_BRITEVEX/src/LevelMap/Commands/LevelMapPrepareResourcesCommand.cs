/*
 * Ensures that remote assets for a tag are present before the level map uses them. It returns at
 * once when the handler reports them available. Otherwise it requests them and waits with an
 * overlay in the current view context, up to the handler's default timeout.
 */
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LevelMap.Commands
{
  public class LevelMapPrepareResourcesCommand
  {
    private readonly IObservableViewContext _observableViewContext;
    private readonly IRemoteAssetsHandler _assetsHandler;
    private readonly IOverlayFactory _overlayFactory;

    public LevelMapPrepareResourcesCommand(
      IObservableViewContext observableViewContext,
      IRemoteAssetsHandler assetsHandler,
      IOverlayFactory overlayFactory)
    {
      this._observableViewContext = observableViewContext;
      this._assetsHandler = assetsHandler;
      this._overlayFactory = overlayFactory;
    }

    public async Task<bool> Execute(string tag, CancellationToken token)
    {
      if (this._assetsHandler.IsAssetsAvailable(tag))
        return true;
      if (!await this._assetsHandler.RequestAndWait(tag, token, this._observableViewContext.ViewContext, this._overlayFactory, this._assetsHandler.DefaultDownloadTimeout))
        throw new InvalidOperationException("LevelMap resources loading with tag " + tag + " was FAILED.");
      return true;
    }
  }
}
