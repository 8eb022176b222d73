/*
 * Service form of the API: the same two calls, reward by guids and configuration by machine id.
 */
using BRITEVEX.SkuMania.Dto;
using BRITEVEX.SkuMania.Dto.ServiceCallDto;
using System.Threading.Tasks;

namespace BRITEVEX.SkuMania.Service
{
    public interface ISkuManiaService
    {
        Task<SkuManiaReward> Reward(string guid, string clientGuid);
        
        Task<SkuManiaMachineConfiguration> GetConfiguration(int machineId);
    }
}
