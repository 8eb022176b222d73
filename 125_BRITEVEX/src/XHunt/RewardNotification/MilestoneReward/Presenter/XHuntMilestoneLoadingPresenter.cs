/*
 * Loads the assets a milestone reward popup needs before it is shown, and reports a bool outcome.
 * Initialization starts the load without waiting for it. A bundle request by a fixed key runs
 * alongside queued downloads of the view model's image URLs. Only the bundle's result becomes the
 * value passed to Complete.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Network;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.RewardNotification.MilestoneReward.Model;

namespace BRITEVEX.XHunt.RewardNotification.MilestoneReward.Presenter
{
    internal class XHuntMilestoneLoadingPresenter : PresenterBase<bool>
    {
        private readonly XHuntMilestoneRewardViewModel _viewModel;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IWebImageLoader _webImageLoader;

        public XHuntMilestoneLoadingPresenter(XHuntMilestoneRewardViewModel viewModel, 
            IRemoteAssetsHandler remoteAssetsHandler,
            IWebImageLoader webImageLoader)
        {
            _viewModel = viewModel;
            _remoteAssetsHandler = remoteAssetsHandler;
            _webImageLoader = webImageLoader;
        }

        protected override Task OnInitialize()
        {
            // Load runs apart from OnInitialize, which returns at once. Load's bool goes to
            // Complete, with DisposeToken passed along.
            Observable.FromAsync(Load).Then(Complete, DisposeToken);

            return CompletedTask;
        }

        private async Task<bool> Load()
        {
            var loadStatic = LoadStaticAssets();
            var loadDynamic = LoadDynamicAssets();
            // Both tasks run at the same time, and WhenAll waits for both, so a fault in either
            // surfaces here. Only the static result is returned, so image loads that finish
            // without fault never change the bool.
            await Task.WhenAll(loadStatic, loadDynamic);
            return loadStatic.Result;
        }

        private Task<bool> LoadStaticAssets()
        {
            return _remoteAssetsHandler.RequestAndWait("xhunt-milestone-reward", DisposeToken);
        }

        /// <summary>
        /// Images are requested one after another in this order. A null or empty URL is skipped, so
        /// a view model with no URLs finishes at once.
        /// </summary>
        private async Task LoadDynamicAssets()
        {
            if (!string.IsNullOrEmpty(_viewModel.BackgroundUrl))
            {
                await _webImageLoader.LoadInQueue(_viewModel.BackgroundUrl);    
            }

            if (!string.IsNullOrEmpty(_viewModel.FreeIconBackgroundUrl))
            {
                await _webImageLoader.LoadInQueue(_viewModel.FreeIconBackgroundUrl);
            }

            if (!string.IsNullOrEmpty(_viewModel.PaidIconBackgroundUrl))
            {
                await _webImageLoader.LoadInQueue(_viewModel.PaidIconBackgroundUrl);
            }

            if (!string.IsNullOrEmpty(_viewModel.IconUrl))
            {
                await _webImageLoader.LoadInQueue(_viewModel.IconUrl);
            }

            if (!string.IsNullOrEmpty(_viewModel.TitleUrl))
            {
                await _webImageLoader.LoadInQueue(_viewModel.TitleUrl);
            }
        }

        protected override void OnDispose()
        {
        }
    }
}
