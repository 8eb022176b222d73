/*
 * Time challenge server calls: fetch info for a feature, or start one by id.
 */
using System.Threading.Tasks;

namespace BRITEVEX.TimeChallenges.API
{
    public interface ITimeChallengesApi
    {
        Task<Dto.TimeChallengeInfoDto> GetInfo(string feature);
        Task<Dto.TimeChallengeInfoDto> Start(string feature, string id);
    }
}
