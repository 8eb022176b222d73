// Written from the program's callers (125/Adventures): the adventure's server calls.
using System.Threading.Tasks;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.API.Dto.FullInfo;
using BRITEVEX.Adventures.API.Dto.ShortInfo;

namespace BRITEVEX.Adventures.API.API
{
    public interface IAdventuresApi
    {
        Task<MissionInfoDto[]> GetMissionsShortInfo();
        Task<MissionFullInfoDto> GetMissionsFullInfo(long missionId);
        Task<ProceedResultDto> ProceedWithMission(long missionId);
    }
}
