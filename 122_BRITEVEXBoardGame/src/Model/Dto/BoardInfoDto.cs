/*
 * Describes one board. The builder derives its rows from the cell and column counts by integer
 * division and passes coinsMultiplier through GetPercentage.
 */
using BRITEVEX.BoardGame.Model.Dto.Rewards;
using System;

namespace BRITEVEX.BoardGame.Model.Dto
{
	public class BoardInfoDto
	{
		public string assetId;
		public int cellsQuantity;
		public double coinsMultiplier;
		public int columnsQuantity;
		public int id;
		public string name;
		[Obsolete("backward compatibility for OZ-797 Migration scripts")]
		public BoardRewardSkuDto[] rewards;
		[Obsolete("backward compatibility for OZ-797 Migration scripts")]
		public BoardWedgeDto[] wedges;
	}
}
