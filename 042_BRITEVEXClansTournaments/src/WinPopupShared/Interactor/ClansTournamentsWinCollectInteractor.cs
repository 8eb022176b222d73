/*
 * Passes a clan group's reward collection straight to the collect service and returns that
 * service's success flag unchanged. The interactor holds no state of its own.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.WinPopupShared.Service;

namespace BRITEVEX.ClansTournaments.WinPopupShared.Interactor
{
    public class ClansTournamentsWinCollectInteractor : IClansTournamentsWinCollectInteractor
    {
        private readonly IClansTournamentsWinCollectService _service;

        public ClansTournamentsWinCollectInteractor(IClansTournamentsWinCollectService service)
        {
            _service = service;
        }

        public Task<bool> CollectReward(string clanGroupId)
        {
            return _service.CollectRewards(clanGroupId);
        }
    }
}
