/*
 * Declares async lookups of the current clan: its string id, or a CompactClanModel, optionally for
 * a given avatar Size.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Provider
{
    public interface IClanInfoProvider
    {
        Task<CompactClanModel> GetCurrentClanInfo(Size avatarSize);
        Task<CompactClanModel> GetCurrentClanInfo();
        Task<string> GetCurrentClanId();
    }
}
