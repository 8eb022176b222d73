/*
 * Requested progressive display actions. None is 0 and the default value.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Events
{
	public enum ShowProgressiveIntent
	{
		None,
		MoveBall,
		UpdateWinningValues,
		StartBlinkProgress,
		StopBlinkProgress,
		StartFreeSpins,
		EndFreeSpins
	}
}
