using System.Threading.Tasks;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.TimeChallenges.API.Service
{
    /// <summary>
    /// A feature's time challenge read or started at the time challenges service; the challenge given is kept up to
    /// date with the progress the rule engine and the service push, until it ends. A failed call gives Empty.
    /// </summary>
    public interface ITimeChallengesService
    {
        Task<TimeChallengeInfoModel> Get(string feature);

        Task<TimeChallengeInfoModel> Start(TimeChallengeInfoModel model);
    }
}
