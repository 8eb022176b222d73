/*
 * One coin-grab progress entry: a string id with a numeric amount.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Dto
{
    public class SweetToothCoinGrabProgressItemDto : global::SF.Common.Dto.IDto
    {
        public double amount;

        public string id;
    }
}
