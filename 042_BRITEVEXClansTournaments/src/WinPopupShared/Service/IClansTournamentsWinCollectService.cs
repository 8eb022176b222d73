/*
 * Declares a service that collects rewards for a clan group id and completes with a bool.
 */
using System.Threading.Tasks;
namespace BRITEVEX.ClansTournaments.WinPopupShared.Service
{
    public interface IClansTournamentsWinCollectService
    {
        Task<bool> CollectRewards(string clanGroupId);
    }
}
