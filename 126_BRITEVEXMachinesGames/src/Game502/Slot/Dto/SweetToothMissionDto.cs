/*
 * Data holder that pairs a group id with current mission entries.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothMissionDto : global::SF.Common.Dto.IDto
    {
        public string groupId;

        public SweetToothMissionItemDto[] currentMission;
    }
}
