/*
 * Data holder that pairs a group id with coin-grab ended progress entries.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothCoinGrabProgressDto : global::SF.Common.Dto.IDto
    {
        public string groupId;

        public SweetToothCoinGrabProgressItemDto[] sweetToothCoinGrabEnded;
    }
}
