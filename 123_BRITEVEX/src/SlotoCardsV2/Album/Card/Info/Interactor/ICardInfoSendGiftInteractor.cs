/*
 * Gift sending state for card info: an async update for an album and iteration, and the current
 * iteration.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.Interactor
{
    internal interface
        ICardInfoSendGiftInteractor
    {
        int CurrentIteration { get; }

        Task<Unit> UpdateState(int albumId, int iteration);
    }
}
