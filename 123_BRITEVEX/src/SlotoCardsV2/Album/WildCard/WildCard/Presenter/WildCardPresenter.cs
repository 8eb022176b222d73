/*
 * Runs a wild card session. It loads the game list, then walks it in order: for each game it
 * fetches full info, shows a popup in a fresh child view context, and posts the chosen wedge to
 * the server. The context's play mode decides which games are shown and whether play stops after
 * the first pick. An overlay covers each server wait and is hidden again on dispose or error. An
 * expired-game error shows a notice and restarts from the list fetch; any other error shows a
 * generic error popup and completes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Interactor;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Service;
using BRITEVEX.SlotoCardsV2.API.WildCard;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Presenter
{
    internal class WildCardPresenter : PresenterBase
    {
        private readonly IWildCardInteractor _interactor;
        private readonly IShowWildCardContext _context;
        private readonly IViewContext _viewContext;
        private readonly IOverlay _overlay;

        public WildCardPresenter(
            IWildCardInteractor interactor,
            IShowWildCardContext context,
            IOverlay overlay)
        {
            _interactor = interactor;
            _context = context;
            _viewContext = context.ViewContext;
            _overlay = overlay;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();
            Start();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }

        private void Start()
        {
            Observable.FromAsync(() => _interactor.GetGames())
                .Then(PlayWildCardGames)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private async Task<Unit> PlayWildCardGames(WildCardGameBriefInfo[] games)
        {
            // The list has arrived, so the overlay shown in OnInitialize comes down before any
            // popup appears.
            _overlay.HideOverlay();

            foreach (var game in games)
            {
                // In SelectedGames mode only ids listed in GameIds are played; every other mode
                // plays each game. Example: games A, B, C with GameIds {B} plays only B.
                if (_context.Mode != WildCardPlayMode.SelectedGames || _context.GameIds.Contains(game.GameId))
                {
                    using (var childViewContext = _viewContext.CreateChild(DisposeToken))
                    {
                        var result = await PlaySingleGame(childViewContext, game.GameId);
                        // In SingleGame mode the loop ends at the first game where a card was
                        // chosen. Example: A is closed without a choice and returns false; B gets
                        // a choice and breaks; C is never shown. The using block still disposes
                        // the child context on break.
                        if (_context.Mode == WildCardPlayMode.SingleGame && result)
                        {
                            break;
                        }
                    }

                    // Stops walking the list once the presenter has been completed during the
                    // previous game.
                    if (Completed)
                    {
                        break;
                    }
                }
            }

            return Unit.Nothing;
        }

        private async Task<bool> PlaySingleGame(IViewContext viewContext, string gameId)
        {
            _overlay.ShowOverlay();

            var gameFullInfo = await _interactor.GetGameFullInfo(gameId);

            _overlay.HideOverlay();

            // A null full info skips this game without a popup, and the loop moves on to the next
            // one.
            if (gameFullInfo == null || Completed)
            {
                return false;
            }

            var popupResult = await AddChild<WildCardPopupPresenter, IViewContext, WildCardGameFullInfo>(viewContext, gameFullInfo)
                .ObserveWithResult();

            if (Completed)
            {
                return false;
            }

            // Only a chosen card counts as played. Closing the popup without a choice returns
            // false and sends nothing to the server.
            if (popupResult.CardChosen)
            {
                _overlay.ShowOverlay();
                await _interactor.PlayGame(popupResult.GameId, popupResult.WedgeId);
                _overlay.HideOverlay();

                return true;
            }

            return false;
        }

        private Task<Unit> OnException(Exception exception)
        {
            _overlay.HideOverlay();

            // After the expired notice closes, Start fetches the game list again and walks it from
            // the first game.
            if (exception is WildCardGameExpiredException)
            {
                return AddChild<WildCardExpiredPresenter>()
                    .Observe()
                    .Then(Start, DisposeToken);
            }

            // Any other exception shows the generic error popup and then completes the presenter,
            // ending the session.
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
