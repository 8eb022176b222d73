/*
 * Holds a raw bet value and an unparsed status string, both settable.
 */
namespace BRITEVEX.MfeSlot.API.Models
{
	public class MfeStatusDtoModel
	{
		public long BetValue { get; set; }
		public string SlotStatus { get; set; }
	}
}
