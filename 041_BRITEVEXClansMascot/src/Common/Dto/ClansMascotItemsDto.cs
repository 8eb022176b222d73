/*
 * Transfer shape for one mascot item: its states and active state id.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Dto
{
	public class ClansMascotItemsDto: IDto
	{
		public string activeId;
		public ClansMascotItemStatesDto[] states;
	}
}
