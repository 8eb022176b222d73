/*
 * Drives the lobby banner popup: on initialization it subscribes to the view's ShowMeClicked
 * event, then adds a TimerPresenter child fed with the interactor's expiration time and loads the
 * background image into the view. An exception during that setup completes the presenter instead
 * of faulting initialization, and disposal removes the handler added at start.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.Interactor;
using BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.View;
using SF.Common;
using Monosyne;
using Monosyne.Async;
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.Timer.Presenter;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.Presenter
{
    internal class LobbyBannerPopupPresenter : PresenterBase
    {
        private readonly ILobbyBannerPopupInteractor _interactor;
        private readonly ILobbyBannerPopupView _view;

        public LobbyBannerPopupPresenter(
            ILobbyBannerPopupInteractor interactor,
            ILobbyBannerPopupView view)
        {
            _interactor = interactor;
            _view = view;
        }

        protected override Task OnInitialize()
        {
            Subscribe();

            return Observable
                .FromAsync(InitializeView)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        void OnShowMeClicked()
        {
        }

        private Task<Unit> OnException(System.Exception e)
        {
            // Completing ends this presenter, and returning a finished Unit task lets the Catch
            // chain end without rethrowing.
            Complete();
            return System.Threading.Tasks.Task.FromResult(Unit.Nothing);
        }

        private Task<Unit> InitializeView()
        {
            var timerPresenterParams = new TimerData(_interactor.ExpirationTime);
            AddChild<TimerPresenter, TimerData>(timerPresenterParams);
            // The returned task resolves once the view reports the background loaded, or at once
            // when the URL is null or empty.
            return _view.SetBg(_interactor.BgUrl);
        }
        
        private void Subscribe()
        {
            _view.ShowMeClicked += OnShowMeClicked;
        }

        private void Unsubscribe()
        {
            _view.ShowMeClicked -= OnShowMeClicked;
        }
    }
}
