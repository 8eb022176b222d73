/*
 * Runs the send step of the card-gift flow with no view of its own. On initialization it covers
 * the screen with an overlay and sends the cards chosen earlier to the first receiver in the
 * shared gift context. When the send finishes it completes the presenter. If it fails, it shows an
 * error child and completes once that child is done. The overlay is hidden on every path, either
 * by the send method itself or by the exception handler.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.SendGift.Gift.Interactor;
using BRITEVEX.SlotoCardsV2.API.SendGift;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Gift.Presenter
{
    internal class CardsGiftPresenter : PresenterBase
    {
        #region Parameters

        /// <summary>
        /// Carries the card ids picked in the duplicates popup; they are passed unchanged to the
        /// interactor.
        /// </summary>
        public class Parameters
        {
            public int[] SelectedCards { get; }

            public Parameters(int[] cards)
            {
                SelectedCards = cards;
            }
        }

        #endregion

        #region Fields

        private readonly ICardsSendGiftInteractor _interactor;
        private readonly ISendCardGiftContext _sendGiftContext;
        private readonly IOverlay _overlay;
        private readonly Parameters _parameters;

        #endregion

        #region Constructors

        public CardsGiftPresenter(ISendCardGiftContext context,
                                  ICardsSendGiftInteractor interactor,
                                  IOverlay overlay,
                                  Parameters parameters)
        {
            _sendGiftContext = context;
            _interactor = interactor;
            _overlay = overlay;
            _parameters = parameters;
        }

        #endregion

        #region PresenterBase

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            // The send is started without being awaited, so initialization returns at once and
            // completion comes later from the chain.
            Observable.FromAsync(() => SendCards(_parameters.SelectedCards))
                      .Then(_ => Complete(), DisposeToken)
                      .Catch(OnException, Unit.Nothing, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            
        }

        /// <summary>
        /// A null or empty selection skips the network call but still hides the overlay, then
        /// returns the selection unchanged.
        /// </summary>
        private async Task<int[]> SendCards(int[] selectedCards)
        {
            if (!selectedCards.IsNullOrEmpty())
            {
                // Only the first receiver is used; an empty receiver list passes null.
                await _interactor.GiftCard(_sendGiftContext.Receivers.FirstOrDefault(), selectedCards, _sendGiftContext.SelectedCardInfo?.Iteration, DisposeToken);
                _overlay.HideOverlay();
            }
            else
            {
                _overlay.HideOverlay();
            }

            return selectedCards;
        }

        /// <summary>
        /// The overlay must be hidden here because a throwing GiftCard skips the HideOverlay call
        /// that follows it.
        /// </summary>
        private void OnException(Exception e)
        {
            _overlay.HideOverlay();
            AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }

        #endregion
    }
}
