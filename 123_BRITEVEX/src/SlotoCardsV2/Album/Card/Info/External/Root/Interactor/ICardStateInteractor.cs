/*
 * Fetches one card's state asynchronously by album id and card id.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.External.Root.Interactor
{
    internal interface ICardStateInteractor
    {
        Task<CardState> GetCardState(int albumId, int cardId);
    }
}
