/*
 * Data holder that pairs a group id with mission progress entries.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothMissionProgressDto : global::SF.Common.Dto.IDto
    {
        public string groupId;

        public SweetToothMissionProgressItemDto[] sweetToothMissionProgress;
    }
}
