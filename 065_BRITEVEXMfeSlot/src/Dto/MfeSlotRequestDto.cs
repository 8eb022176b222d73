/*
 * Plain request shape with a guid and a slot status string.
 */
namespace BRITEVEX.MfeSlot.Dto
{
    public class MfeSlotRequestDto
    {
        public string guid;
        public string slotStatus;
    }
}
