/*
 * Updates the mascot challenge model for a clan with a cache token, and reports success.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Common.Provider
{
    public interface IMascotChallengeInfoProvider
    {
        Task<bool> UpdateMascotChallengeModel(string clanId, string cacheToken, CancellationToken stopToken);
    }
}
