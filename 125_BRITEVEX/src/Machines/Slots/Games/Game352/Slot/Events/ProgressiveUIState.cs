/*
 * Lock state of the progressive UI. It is internal to its assembly, and None is the default.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Events
{
	enum ProgressiveUIState
	{
		None,
		Locked,
		Unlocked
	}
}
