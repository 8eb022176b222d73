/*
 * In-memory list of completed sets, kept in the order they were added, with no de-duplication.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Storage
{
    internal class SetCompletedStorage : ISetCompletedStorage
    {
        private List<SetCompletionInfo> _completedSetsInfo = new List<SetCompletionInfo>();

        /// <summary>
        /// Each read copies the list into a new array, so callers get a snapshot that later
        /// additions do not change.
        /// </summary>
        public IReadOnlyCollection<SetCompletionInfo> CompletedSetsInfo => _completedSetsInfo.ToArray();

        public void AddCompletedSet(SetCompletionInfo completedSet)
        {
            _completedSetsInfo.Add(completedSet);
        }
    }
}
