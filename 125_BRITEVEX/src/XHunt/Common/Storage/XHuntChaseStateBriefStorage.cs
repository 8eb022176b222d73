/*
 * Keeps brief chase states in memory, keyed by chase id, plus a map of AsyncSemaphore objects
 * keyed by string that callers manage themselves. Both are plain dictionaries with no locking of
 * their own.
 */
using System.Collections.Generic;
using Nito.AsyncEx;
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public class XHuntChaseStateBriefStorage: IXHuntChaseStateBriefStorageMutable, IXHuntChaseStateBriefStorage
    {
        private readonly Dictionary<string, XHuntChaseStateBrief> _xHuntDtoMap =
            new Dictionary<string, XHuntChaseStateBrief>();

        /// <summary>
        /// This class never fills the map; callers add and read entries through Semaphores.
        /// </summary>
        private readonly Dictionary<string, AsyncSemaphore> _semaphores = new Dictionary<string,AsyncSemaphore>();
        public Dictionary<string, AsyncSemaphore> Semaphores => _semaphores;

        public XHuntChaseStateBrief GetChaseDto(string chaseId)
        {
            // A missing chase id gives the type's default value instead of an exception.
            _xHuntDtoMap.TryGetValue(chaseId, out var state);
            return state;
        }

        public bool HasChaseDto(string chaseId)
        {
            return _xHuntDtoMap.ContainsKey(chaseId);
        }

        public void SetChaseDto(string chaseId, XHuntChaseStateBrief state)
        {
            _xHuntDtoMap[chaseId] = state;
        }
    }
}
