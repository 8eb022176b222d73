/*
 * Exposes stored trigger texts as a read-only string dictionary; ICardsHistoryTextsStorageMutable
 * sets them.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.History.Storage
{
    internal interface ICardsHistoryTextsStorage
    {
        IReadOnlyDictionary<string, string> TriggerTexts { get; }
    }
}
