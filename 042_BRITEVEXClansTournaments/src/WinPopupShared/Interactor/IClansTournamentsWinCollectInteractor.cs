/*
 * Declares an interactor that collects a reward for a clan group id and completes with a bool.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.WinPopupShared.Service;
namespace BRITEVEX.ClansTournaments.WinPopupShared.Interactor
{
    public interface IClansTournamentsWinCollectInteractor
    {
        Task<bool> CollectReward(string clanGroupId);
    }
}
