/*
 * Lists eleven slot states; status text is matched to these member names case-sensitively.
 */
namespace BRITEVEX.MfeSlot.API
{
	public enum MfeSlotStatus
	{
		READY,
		OK,
		NOK,
		RESTORE,
		CLOSED,
		RESTORE_ALREADY_OPEN,
		LAUNCHED,
		Requested,
		SpinningFinished,
		CanPlay,
		CannotPlay
	}
}
