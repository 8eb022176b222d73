/*
 * Adds a setter to the read-only texts storage, so writes go through this interface while readers
 * take ICardsHistoryTextsStorage.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.History.Storage
{
    internal interface ICardsHistoryTextsStorageMutable : ICardsHistoryTextsStorage
    {
        void SetTriggerTexts(IReadOnlyDictionary<string, string> triggerTexts);
    }
}
