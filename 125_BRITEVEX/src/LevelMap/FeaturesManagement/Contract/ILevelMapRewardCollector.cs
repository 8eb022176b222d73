/*
 * Per-reward-type hooks around reward collection. RewardType is the key the provider matches on.
 * One hook runs before collection and one after, and the after hook may receive a null controller.
 */
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.FeaturesManagement.Contract
{
    public interface ILevelMapRewardCollector
    {
        string RewardType { get; }
        Task BeforeCollectionFlow(CancellationToken token);
        Task AfterCollectionFlow([CanBeNull] IControllerBase controller, LevelMapRewardModel[] rewards, CancellationToken token);
    }
}
