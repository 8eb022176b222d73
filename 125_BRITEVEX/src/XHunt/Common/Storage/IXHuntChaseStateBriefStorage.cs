/*
 * Read access to stored brief chase states by chase id, with a presence check.
 */
using BRITEVEX.XHunt.Common.Model;

namespace BRITEVEX.XHunt.Common.Storage
{
    public interface IXHuntChaseStateBriefStorage
    {
        XHuntChaseStateBrief GetChaseDto(string chaseId);
        bool HasChaseDto(string chaseId);
    }
}
