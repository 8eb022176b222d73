/*
 * Drives the panel view's images, flames, chapter label and show/hide, and reacts to watermark
 * icons landing on it. It subscribes to two event bus messages when constructed and releases them
 * when the view is disposed. Image loads go through the web image provider with the remote assets
 * timeout and a shared cancellation token, and are dropped once the view is disposed. ShowPanel
 * reads the view model's flame state and then clears it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.Model.ViewModel;
using BRITEVEX.StoriesMissions.Presenter.ViewContract;
using XLog;

namespace BRITEVEX.StoriesMissions.Presenter {
    public class StoriesMissionPanelPresenter : PresenterBase<IStoriesMissionPanelView> {
        private static readonly Logger Log = LogManager.Default.GetLogger("StoriesMissionPanelPresenter");
        
        private readonly IWebImageNodeProvider _webImageNodeProvider;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;

        private readonly IDisposable[] _subscriptions;
        private readonly CancellationTokenSource _disposeTokenSource;

        public StoriesMissionPanelPresenter(PresenterParameters parameters, 
            IWebImageNodeProvider webImageNodeProvider, 
            IRemoteAssetsHandler remoteAssetsHandler,
            IEventBusSubscriber eventBusSubscriber) : base(parameters) {
            _webImageNodeProvider = webImageNodeProvider;
            _remoteAssetsHandler = remoteAssetsHandler;
			_disposeTokenSource = new CancellationTokenSource();
            // Both subscriptions are on the "BRITEVEX.IconWatermarks" channel and are kept so
            // OnViewDispose can dispose them together.
            _subscriptions = new[] {
                eventBusSubscriber.SubscribeDeserializableData<FirstFlyIconWatermarkLandedDto>("BRITEVEX.IconWatermarks", "FirstFlyIconWatermarkLanded", OnFirstWatermarkLanded),
                eventBusSubscriber.SubscribeSimple("BRITEVEX.IconWatermarks", "LastFlyIconWatermarkLanded", OnLastWatermarkLanded)
            };
        }
        private void OnLastWatermarkLanded() {
            View.ShowCollectionAnimation();
        }
        
        private void OnFirstWatermarkLanded(FirstFlyIconWatermarkLandedDto watermarkLandedDto) {
            // A single flying item is both the first and the last, so the collection animation is
            // started right away.
            if (watermarkLandedDto.ItemsAmount == 1) {
                OnLastWatermarkLanded();
            }
        }

        public void SetFlameAmount(int flames) {
            View.SetFlamesAmount(flames, true);
        }

        public async Task SetPanelBackGround(string backgroundUrl) {
            // DefaultDownloadTimeout is read as seconds.
            var webImageNode = await _webImageNodeProvider.GetNodeWithImage(backgroundUrl, _disposeTokenSource.Token, TimeSpan.FromSeconds(_remoteAssetsHandler.DefaultDownloadTimeout));
            // The view may have been disposed while the download ran, so it is not touched after
            // cancellation.
            if (_disposeTokenSource.IsCancellationRequested) {
                return;
            }
            
            if(webImageNode != null){
                View.SetPanelBackground(webImageNode);
            } else {
                Log.Error("Failed to load missions panel background");
            }
        }
        
        public void SetChapterIndex(int index) {
            View.SetChapterIndex(index);
        }

        public void ShowPanel(IStoriesMissionViewModelObservable viewModel) {
            // Pending flame increases are animated with the panel; otherwise the amount is set
            // without animation before showing.
            if (viewModel.IsFlameNeedsToUpdate) {
                View.ShowPanelWithFlamesUpdate(viewModel.StoriesMissionPanelUiConfig.FlamesAmount);
            } else {
                View.SetFlamesAmount(viewModel.StoriesMissionPanelUiConfig.FlamesAmount, false);
                View.ShowPanel();
            }
            // Cleared in both branches, so a flame increase is animated at most once.
            viewModel.OnFlameUpdated();
        }

        public Task HidePanel(CancellationToken cancellationToken) {
            return View.HidePanel(cancellationToken);
        }

        public async Task<bool> SetWatermarkImage(string url) {
            var webImageNode = await _webImageNodeProvider.GetNodeWithImage(url, _disposeTokenSource.Token, TimeSpan.FromSeconds(_remoteAssetsHandler.DefaultDownloadTimeout));
            // False covers both disposal during the download and a failed or timed-out load.
            if (_disposeTokenSource.IsCancellationRequested || webImageNode == null) {
                return false;
            }
            View.SetWatermarkIcon(webImageNode);
            return true;
        }
        
        protected override void OnViewDispose() {
            // Cancelling first stops pending downloads before the subscriptions and the base
            // presenter are torn down.
            _disposeTokenSource.Cancel();
            _subscriptions.DisposeAll();
            base.OnViewDispose();
        }
    }
}
