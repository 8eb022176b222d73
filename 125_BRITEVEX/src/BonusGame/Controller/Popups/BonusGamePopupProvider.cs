/*
 * Loads a bonus popup's remote assets, then shows the popup. Show keeps a loading overlay up while
 * the asset tag is requested, creates popup type T from the resource path, and passes it the
 * caller's data through WithData. It then shows the popup in the view context with the configured
 * behavior. Cancellation is checked after each await. A failed load or creation only logs a
 * warning, and the task completes without a popup.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Utils.Ext;
using SF.Common.View;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.CommonViews.Loading;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.BonusGame.Controller.Popups
{
    public class BonusGamePopupProvider<T> : IBonusGamePopupProvider where T : PopupV3<Unit>,
                                                                            IBonusGamePopup
    {
        private readonly string _resourcePath;
        private readonly IShowingBehavior<AbstractNode> _showingBehavior;
        private readonly UIFactory _uiFactory;
        private readonly XLog.Logger _log;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly string _assetTag;


        public BonusGamePopupProvider(IOverlayFactory overlayFactory, UIFactory uiFactory, IRemoteAssetsHandler remoteAssetsHandler, string assetTag, string resourcePath,
                                      IShowingBehavior<AbstractNode> showingBehavior = null)
        {
            _log = XLog.LogManager.Default.GetLogger(nameof(BonusGamePopupProvider<T>));
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _assetTag = assetTag;
            _resourcePath = resourcePath;
            // Without an explicit behavior, the popup is shown with the UnderPopup flag.
            _showingBehavior = showingBehavior ??
                               new GenericShowingBehavior<AbstractNode>
                               {
                                   Flags = ShowingBehaviorOptions.UnderPopup
                               };
        }


        public async Task Show(IViewContext viewContext, CancellationToken token, object data)
        {
            // The overlay from _overlayFactory wraps the asset request. The boolean result reports
            // whether the tag's assets loaded.
            var loadingResult = await _overlayFactory.Show(viewContext).UsingAsync(_ => _remoteAssetsHandler.RequestAndWait(_assetTag, token));
            if(token.IsCancellationRequested)
            {
                return;
            }

            if(loadingResult)
            {
                // The result pairs a success flag (Key) with the created popup (Value).
                var result = await _uiFactory.TryCreateAndInitializeWithPathAsync<T>(_resourcePath, ContentSystem.Scenes.SceneVersion.V3, token);
                if(token.IsCancellationRequested)
                {
                    // A popup created before cancellation is disposed here, because it will never
                    // be shown.
                    if (result.Key)
                    {
                        result.Value?.Dispose();
                    }
                    return;
                }
                if (result.Key)
                {
                    // Data is applied before showing, so text and sound are set by the time the
                    // popup appears.
                    result.Value.WithData(data);
                    await viewContext.CreateAndShowPopup(() => result.Value, token, _showingBehavior);
                }
                else
                {
                    _log.Warn($"Resource by path '{_resourcePath}' wasn't initialized. Popup is not shown.");
                }
            }
            else
            {
                _log.Warn($"Resource by tag '{_assetTag}' wasn't loaded. Popup is not shown.");
            }
        }
    }
}
