/*
 * Declares one async call returning trigger texts as a string-to-string dictionary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCards.History
{
    public interface ISlotoCardsHistoryTextsProvider
    {
        Task<Dictionary<string,string>> GetTriggerTexts();
    }
}
