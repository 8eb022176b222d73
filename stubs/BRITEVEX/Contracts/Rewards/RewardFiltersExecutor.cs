// Stand-in for the framework's reward filters (BRITEVEX.Contracts.Rewards): no part of the program declares a reward
// filter, so every SKU id given is allowed (each once).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Contracts.Rewards
{
    public class RewardFiltersExecutor : IRewardFiltersExecutor
    {
        public Task<string[]> GetAllowedSkuIds(IEnumerable<string> skuIds) => Task.FromResult(skuIds.Distinct().ToArray());
    }

    public class RewardFiltersModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RewardFiltersExecutor>().As<IRewardFiltersExecutor>().SingleInstance();
        }
    }
}
