/*
 * Data holder that pairs a group id with main progression entries.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothMapProgressDto : global::SF.Common.Dto.IDto
    {
        public string groupId;

        public SweetToothMapProgressItemDto[] sweetToothMainProgression;
    }
}
