/*
 * Shows the expired-game popup as a modal in its own child view context, then completes the
 * presenter. OnInitialize starts the modal without awaiting it. The success path and the exception
 * path both call Complete. Disposing the presenter disposes the child context.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Presenter
{
    internal class WildCardExpiredPresenter : PresenterBase
    {
        private readonly IWildCardExpiredView _view;
        private readonly IViewContext _viewContext;

        public WildCardExpiredPresenter(
            IWildCardExpiredView view,
            IViewContext viewContext)
        {
            _view = view;
            // The child context gets a default argument instead of DisposeToken, so OnDispose has
            // to dispose it explicitly.
            _viewContext = viewContext.CreateChild(default);
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(ShowPopup)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }

        private async Task<Unit> ShowPopup()
        {
            await _viewContext.ShowModal(_view, DisposeToken);

            return Unit.Nothing;
        }

        /// <summary>
        /// A failed modal ends the presenter the same way a closed one does, so the error is not
        /// passed on.
        /// </summary>
        private Task<Unit> OnException(Exception exception)
        {
            Complete();

           return Task.FromResult(Unit.Nothing);
        }
    }
}
