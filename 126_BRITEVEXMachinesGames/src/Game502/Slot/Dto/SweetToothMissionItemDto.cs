/*
 * One current-mission entry, keyed by id, whose amount holds a full mission data object rather
 * than a number.
 */
using BRITEVEX.Machines.Games.Game502.Slot.Dto;
using SF.Common.Dto;

namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothMissionItemDto : global::SF.Common.Dto.IDto
    {
        public SweetToothCurrentMissionData amount;

        public string id;
    }
}
