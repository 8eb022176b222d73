/*
 * Immutable data for one wheel sector; the preview uses its type to choose the label and writes
 * its value there.
 */
namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models
{
	public class GrizzlyKingWheelSectorInfo
	{
		public readonly double Value;

		public readonly int SectorId;

		public readonly GrizzlyKingSectorType SectorType;

		public GrizzlyKingWheelSectorInfo(GrizzlyKingSectorType sectorType, double value, int sectorId)
		{
			SectorType = sectorType;
			Value = value;
			SectorId = sectorId;
		}
	}
}
