/*
 * Switches the cards view to a new set with no animation: it passes the set and the initial flag
 * straight to the view's SetCards, ignores the cancellation token and returns an already completed
 * task.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView
{
    public class EmptyViewTransitionAnimator : ICardsViewTransitionAnimator
    {
        private readonly IAlbumSetCardsView _view;

        public EmptyViewTransitionAnimator(IAlbumSetCardsView view)
        {
            _view = view;
        }

        public Task SwitchSet(AlbumSetCardsViewData set, bool initial, CancellationToken token)
        {
            _view.SetCards(set, initial);
            return Task.CompletedTask;
        }
    }
}
