/*
 * GetHistoryCounter returns Task<dynamic>, so members of its result are bound at run time and
 * misspelled ones fail only then.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.History.Model;

namespace BRITEVEX.SlotoCards.History.API
{
    public interface ICollectiblesHistoryApi
    {
        Task<HistoryReceivedCardlDto> GetHistoryReceivedCardsData();
        Task<dynamic> GetHistoryCounter();
        Task UpdateHistoryCardsDate(System.DateTime maxCardsDate);
    }
}
