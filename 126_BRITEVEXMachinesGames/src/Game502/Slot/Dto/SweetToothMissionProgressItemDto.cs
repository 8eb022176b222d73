/*
 * One mission progress entry: a string id with a numeric amount.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothMissionProgressItemDto : global::SF.Common.Dto.IDto
    {
        public double amount;

        public string id;
    }
}
