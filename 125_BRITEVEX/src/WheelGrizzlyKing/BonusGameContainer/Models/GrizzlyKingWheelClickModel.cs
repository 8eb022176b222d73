/*
 * Holds the outcome of one spin for the click response animation: the sector to stop on, the win
 * data, the prize before the spin and the sector type that picks the multiplier path.
 */
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models
{
	/// <summary>
	/// Параметры вращения колеса Grizzly King.
	/// </summary>
	public class GrizzlyKingWheelClickModel : MiniGameClickModel
	{
		public int SectorId;

		public BonusGameWinDataDto BonusWinData;

		public double InitialWin;

		public GrizzlyKingSectorType SectorType;

		/// <inheritdoc />
		public GrizzlyKingWheelClickModel(int sectorId, BonusGameWinDataDto bonusWinData, double initialWin, GrizzlyKingSectorType sectorType, MiniGameClickState state) : base(state)
		{
			SectorId = sectorId;
			BonusWinData = bonusWinData;
			InitialWin = initialWin;
			SectorType = sectorType;
		}
	}
}
