/*
 * Acts as a reward filter tied to one fixed SKU id: CanExecute accepts that id only, and Filter
 * passes only when the clan status service reports that the current user is in a clan.
 */
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Contracts.Rewards;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Clans.Arena.Filter
{
    public class ClanPointsRewardFilter : IRewardFilter
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanPointsRewardFilter));
        private readonly IClanStatusService _clansService;
        
        public ClanPointsRewardFilter(IClanStatusService clansService)
        {
            _clansService = clansService;
            Log.Info("ClanPointsRewardFilter was created.");
        }

        /// <summary>
        /// Exact, case-sensitive string comparison; null or any other id returns false.
        /// </summary>
        public bool CanExecute(string skuId)
        {
            return skuId == "101";
        }

        public async Task<bool> Filter()
        {
            // The service's answer is returned unchanged, so Filter returns false for a user
            // outside a clan.
            var isCurrentUserInClan = await _clansService.IsCurrentUserInClan();
            return isCurrentUserInClan;
        }
    }
}
