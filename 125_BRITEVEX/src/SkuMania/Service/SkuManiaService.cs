/*
 * Wraps each API call in execution-strategy layers that supply fallback values, and hands callers
 * the resulting value.
 */
namespace BRITEVEX.SkuMania.Service
{
    using System.Threading.Tasks;
    using Core.Utils;
    using SF.Common.Utils;
    using BRITEVEX.SkuMania.Api;
    using BRITEVEX.SkuMania.Dto;
    using BRITEVEX.SkuMania.Dto.ServiceCallDto;

    public class SkuManiaService : ISkuManiaService
    {
        private readonly ISkuManiaApi _skuManiaApi;
        private readonly IExecutionStrategies _executionStrategies;

        public SkuManiaService(ISkuManiaApi skuManiaApi, IExecutionStrategies executionStrategies)
        {
            _skuManiaApi = skuManiaApi;
            _executionStrategies = executionStrategies;
        }

        public async Task<SkuManiaReward> Reward(string guid, string clientGuid)
        {
            // Two fallbacks are layered: a general one giving null and a recoverable-error one
            // giving action NOT_FOUND, with Build deciding how they nest. The controller handles
            // both, since null and NOT_FOUND each lead to Success false.
            return await Exec.AsyncBlock(() => _skuManiaApi.Reward(guid, clientGuid))
                .With(func => _executionStrategies.ReturnOnException(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new SkuManiaReward { action = "NOT_FOUND" }))
                .Build();
        }

        public async Task<SkuManiaMachineConfiguration> GetConfiguration(int machineId)
        {
            // Only the null fallback is set here, and the controller turns a null configuration
            // into a null response.
            return await Exec.AsyncBlock(() => _skuManiaApi.GetConfiguration(machineId))
                .With(func => _executionStrategies.ReturnOnException(func, null))
                .Build();
        }
    }
}
