/*
 * Gives the history popup its background URL synchronously and the album history state
 * asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    internal interface ICardsHistoryInteractor
    {
        string GetBacksroundUrl();
        Task<CardsHistoryState> GetAlbumHistoryState();
    }
}
