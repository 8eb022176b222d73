using System.Threading;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.FeaturesManagement.Contract
{
    /// <summary>
    /// Per-reward-type hooks that run before and after the shared collection flow.
    /// </summary>
    public interface ILevelMapRewardCollector
    {
        string RewardType { get; }

        Task BeforeCollectionFlow(CancellationToken token);

        /// <summary>
        /// Receives the collected rewards and the controller running the flow.
        /// </summary>
        Task AfterCollectionFlow(IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token);
    }
}
