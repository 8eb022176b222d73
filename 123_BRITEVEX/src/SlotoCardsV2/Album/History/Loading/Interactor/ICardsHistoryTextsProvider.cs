/*
 * Supplies trigger texts asynchronously as a read-only string-to-string dictionary, the shape
 * ICardsHistoryStateBuilder.Build takes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.History.Loading.Interactor
{
    internal interface ICardsHistoryTextsProvider
    {
        Task<IReadOnlyDictionary<string, string>> GetTriggerTexts();
    }
}
