/*
 * Animates switching the cards view to a set's data, with an initial flag and cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView
{
    public interface ICardsViewTransitionAnimator
    {
        Task SwitchSet(AlbumSetCardsViewData set, bool initial, CancellationToken token);
    }
}
