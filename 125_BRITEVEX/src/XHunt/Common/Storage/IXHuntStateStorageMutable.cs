/*
 * Adds storing a chase state under its chase id.
 */
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntStateStorageMutable : IXHuntStateStorage
    {
        void SetChaseState(string chaseId, XHuntChaseState state);
    }
}
