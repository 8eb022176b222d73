/*
 * Transfer shape for one item state: an id and a type string.
 */
using SF.Common.Dto;

namespace BRITEVEX.ClansMascot.Common.Dto
{
	public class ClansMascotItemStatesDto: IDto
	{
		public string id;
		public string type;
	}
}
