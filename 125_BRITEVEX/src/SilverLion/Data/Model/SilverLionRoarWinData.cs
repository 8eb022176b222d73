/*
 * Pairs a sphere index with the tile it wins; the builder makes one for each entry of a ROAR
 * reward.
 */
namespace BRITEVEX.SilverLion.Data.Model
{
    public class SilverLionRoarWinData
    {
        public readonly int SphereId;
        public readonly int WinTile;

        public SilverLionRoarWinData(int sphereId, int winTile)
        {
            SphereId = sphereId;
            WinTile = winTile;
        }
    }
}
