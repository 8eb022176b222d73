/*
 * Keeps level map state: the current map model with its update, an availability setter over the
 * availability provider, and a target machine id with HasTargetMachineId and ResetTargetMachineId.
 */
using BRITEVEX.LevelMap.API.Provider;
using BRITEVEX.LevelMap.Api.Model;

namespace BRITEVEX.LevelMap.Repository
{
    public interface ILevelMapRepository : ILevelMapAvailabilityProvider
    {
        LevelMapModel LevelMapModel { get; }
        void SetLevelMapAvailability(bool isLevelMapAvailable);
        void UpdateLevelMapModel(LevelMapModel model);
        int TargetMachineId { get; set; }
        bool HasTargetMachineId { get; }
        void ResetTargetMachineId();
    }
}
