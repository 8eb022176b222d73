/*
 * Immutable pair linking a wheel sector's id to its value; the constructor only stores both
 * numbers.
 */
using System;

namespace BRITEVEX.Machines.Games.Game439.Bonus.Models.Infos
{
	public class ForestOfMemoriesWheelItemDto
	{
		public readonly Int32 SectorId;
		public readonly Int32 Value;

		public ForestOfMemoriesWheelItemDto(Int32 sectorId, Int32 value)
		{
			SectorId = sectorId;
			Value = value;
		}
	}
}
