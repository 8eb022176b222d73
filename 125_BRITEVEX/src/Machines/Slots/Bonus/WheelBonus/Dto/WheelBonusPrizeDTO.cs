/*
 * One wheel sector parsed from the server response: its sector id, a prize type string and a
 * numeric value.
 */
namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus.Dto
{
    public class WheelBonusPrizeDTO
    {
        public readonly int SectorId;
        public readonly string Type;
        public readonly double Value;

        public WheelBonusPrizeDTO(int id, string type, double value)
        {
            SectorId = id;
            Type = type;
            Value = value;
        }
    }
}
