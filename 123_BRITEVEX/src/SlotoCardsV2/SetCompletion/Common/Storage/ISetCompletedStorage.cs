/*
 * Stores completed set info: it is read as a read-only collection and added one entry at a time.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage
{
    internal interface ISetCompletedStorage
    {
        IReadOnlyCollection<SetCompletionInfo> CompletedSetsInfo { get; }

        void AddCompletedSet(SetCompletionInfo completedSet);
    }
}
