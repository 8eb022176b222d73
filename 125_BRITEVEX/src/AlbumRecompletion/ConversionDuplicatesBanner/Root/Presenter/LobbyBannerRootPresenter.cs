/*
 * Root presenter of the lobby banner: it first runs LobbyBannerLoadingPresenter and waits for its
 * bool result, then starts conversion-update monitoring and shows LobbyBannerPopupPresenter,
 * completing itself once the popup presenter completes. A false load result or any exception in
 * the chain also completes it.
 */
using System.Threading.Tasks;
using SF.Common;
using Monosyne;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Loading.Presenter;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.Presenter;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Root.Interactor;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Root.Presenter
{
    internal class LobbyBannerRootPresenter : PresenterBase
    {
        private readonly ILobbyBannerRootInteractor _interactor;

        public LobbyBannerRootPresenter(
            ILobbyBannerRootInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(LoadAssets)
                .Then(AddBanner, DisposeToken)
                .Catch(_ => { Complete(); }, Unit.Nothing, DisposeToken);
            // Initialization returns at once; the loading and popup chain runs on its own, bound
            // to DisposeToken.
            return Task.CompletedTask;
        }

        protected override void OnDispose() {}
        
        private async Task<Unit> LoadAssets()
        {
            var loadResult = await AddChild<LobbyBannerLoadingPresenter>().ObserveWithResult();
            if (!loadResult)
            {
                // A false load result completes the root, while Unit is still returned to the
                // chain.
                Complete();
            }
            return Unit.Nothing;
        }
        
        private Task<Unit> AddBanner()
        {
            _interactor.MonitorConversionUpdates();
            AddChild<LobbyBannerPopupPresenter>()
                .Observe()
                .Then(Complete);
            return Task.FromResult(Unit.Nothing);
        }
    }
}
