/*
 * Shows an overlay while the send-gift assets load, then completes with the load result. If
 * loading throws, it shows an error child and completes with false.
 */
using System;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Loading.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Loading.Presenter
{
    internal class CardsSendGiftLoadingPresenter : PresenterBase<bool>
    {
        private readonly ICardsSendGiftLoadingInteractor _interactor;
        private readonly IOverlay _overlay;

        public CardsSendGiftLoadingPresenter(ICardsSendGiftLoadingInteractor interactor, IOverlay overlay)
        {
            _interactor = interactor;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            // The load runs in the background, and its boolean result is passed straight to
            // Complete.
            Observable.FromAsync(() => _interactor.LoadAssets(DisposeToken))
                      .Then(Complete, DisposeToken)
                      .Catch(OnException, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // The overlay is hidden only on dispose, so it stays up while the error child is
            // shown.
            _overlay.HideOverlay();
        }

        private void OnException(Exception exception)
        {
            AddChild<ErrorPresenter>().Observe().Then(() => Complete(false), DisposeToken);
        }
    }
}
