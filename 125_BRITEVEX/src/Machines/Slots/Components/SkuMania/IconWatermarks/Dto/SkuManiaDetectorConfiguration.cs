/*
 * Detector settings: the icon positions to watch, empty by default, and the slot state name,
 * Regular by default.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks.Dto
{
	public class SkuManiaDetectorConfiguration : IDto
	{
		public int[] Positions = new int[0];

		public string SlotState = BRITEVEX.Machines.Slots.Components.Infra.SlotState.Regular.ToString();
	}
}
