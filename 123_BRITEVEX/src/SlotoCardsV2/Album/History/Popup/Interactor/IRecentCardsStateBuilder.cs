/*
 * Builds RecentCardsState from an untyped object DTO, such as
 * ICardsHistoryService.GetRecentCardsState returns.
 */
using BRITEVEX.SlotoCardsV2.Album.History.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.Interactor
{
    internal interface IRecentCardsStateBuilder
    {
        RecentCardsState Build(object dto);
    }
}
