/*
 * Immutable description of one wheel sector: its id, its value and whether it is the win-all
 * sector.
 */
namespace BRITEVEX.WheelHappyPaws.BonusGameContainer.Model
{
    public class HappyPawsWheelBonusSectorInfo
    {
        public readonly int Value;
        public readonly int SectorId;
        public readonly bool IsWinAllSector;

        /// <summary>
        /// Parameters come in the order sectorId then value, unlike the field order.
        /// </summary>
        public HappyPawsWheelBonusSectorInfo(int sectorId ,int value, bool isWinAllSector)
        {
            SectorId = sectorId;
            Value = value;
            IsWinAllSector = isWinAllSector;
        }
    }
}
