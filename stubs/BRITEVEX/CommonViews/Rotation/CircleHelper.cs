// Stand-in for the common views' circle helpers (BRITEVEX.CommonViews.Rotation): a wheel of n equal sectors.
namespace BRITEVEX.CommonViews.Rotation
{
    public static class CircleHelper
    {
        /// <summary>The degrees one sector spans.</summary>
        public static float GetCirleSectorDegreeRange(int sectorCount) => 360f / sectorCount;

        /// <summary>The angle of a sector's centre from its edge.</summary>
        public static float GetCenterDegreeOfSingleSector(int sectorCount) => 180f / sectorCount;
    }
}
