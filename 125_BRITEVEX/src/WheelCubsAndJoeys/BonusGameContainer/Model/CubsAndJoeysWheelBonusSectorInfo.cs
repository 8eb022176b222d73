/*
 * Describes one wheel sector: its id from the combination, its reward amount, and whether it is
 * the win-all sector, which the preview leaves unlabelled.
 */
namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model
{
    public class CubsAndJoeysWheelBonusSectorInfo
    {
        public readonly int SectorId;

        public readonly int Value;

        public readonly bool IsWinAllSector;

        public CubsAndJoeysWheelBonusSectorInfo(int sectorId, int value, bool isWinAllSector)
        {
            SectorId = sectorId;
            Value = value;
            IsWinAllSector = isWinAllSector;
        }
    }
}
