/*
 * Declares async calls that fetch bonus configurations, fetch bonus states by name for a
 * configuration, and play a bonus on a machine.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.ContributiveBonus.Model;

namespace BRITEVEX.ContributiveBonus.ServerApi
{
    public interface IContributiveBonusApi
    {
        Task<ContribitiveBonusConfigDto> GetConfigurations();

        Task<Dictionary<string, ContributiveBonusState>> GetBonusState(string configurationName);

        Task<ContributiveBonusWinDto> Play(string bonusName, string configurationName, int machineId);
    }
}
