/*
 * Remote calls: a reward by server and client guid, and machine configuration by integer machine
 * id.
 */
using System.Threading.Tasks;
using BRITEVEX.SkuMania.Dto;
using BRITEVEX.SkuMania.Dto.ServiceCallDto;

namespace BRITEVEX.SkuMania.Api
{
    public interface ISkuManiaApi
    {
        Task<SkuManiaReward> Reward(string guid, string clientGuid);
        
        Task<SkuManiaMachineConfiguration> GetConfiguration(int machineId);
    }
}
