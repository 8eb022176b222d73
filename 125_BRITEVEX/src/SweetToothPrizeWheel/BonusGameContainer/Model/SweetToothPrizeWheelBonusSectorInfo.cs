/*
 * Holds one wheel sector. Sector 8 is the win-all sector and is shown at wheel index 0.
 * GrabButtonValue is the seed times the average multiplier, and SpinButtonValue is the seed times
 * the sector's multiplier.
 */
namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model
{
    public class SweetToothPrizeWheelBonusSectorInfo
    {
        public int SectorId;
        public string ValueToDisplay;
        public bool IsWinAll;
        public double GrabButtonValue;
        public double SpinButtonValue;

        public SweetToothPrizeWheelBonusSectorInfo(int sectorId, string valueToDisplay, bool isWinAll, double grabButtonValue, double spinButtonValue)
        {
            SectorId = sectorId;
            ValueToDisplay = valueToDisplay;
            IsWinAll = isWinAll;
            GrabButtonValue = grabButtonValue;
            SpinButtonValue = spinButtonValue;
        }
    }
}
