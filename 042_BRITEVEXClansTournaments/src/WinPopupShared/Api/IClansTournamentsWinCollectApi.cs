/*
 * Declares an API that collects rewards for a clan group id and asynchronously returns a
 * UniformResponse<object>.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
namespace BRITEVEX.ClansTournaments.WinPopupShared.Api
{
    public interface IClansTournamentsWinCollectApi
    {
        Task<UniformResponse<object>> CollectRewards(string clanGroupId);
    }
}
