/*
 * Loading step of the lobby banner. On initialization it runs the asset load with the presenter's
 * dispose token, then completes with the load result, or with false if the load throws.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Loading.Interactor;
using BRITEVEX.Viper;
using Monosyne;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Loading.Presenter
{
    internal class LobbyBannerLoadingPresenter : PresenterBase<bool>
    {
        private readonly ILobbyBannerLoadingInteractor _assetsLoader;

        public LobbyBannerLoadingPresenter(ILobbyBannerLoadingInteractor assetsLoader)
        {
            _assetsLoader = assetsLoader;
        }

        protected override Task OnInitialize()
        {            
            return Observable
                .FromAsync(() => _assetsLoader.LoadAssets(DisposeToken))
                .Then(Complete, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Turning an exception into Complete(false) lets the caller treat a failed load the same
        /// as a load that returned false.
        /// </summary>
        private void OnException(Exception exception)
        {
            Complete(false);
        }
    }
}
