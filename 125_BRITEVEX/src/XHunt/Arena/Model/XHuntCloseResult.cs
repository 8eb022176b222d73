/*
 * Immutable close outcome: the close action to take, and a MachineId that stays -1 unless a caller
 * supplies one.
 */
namespace BRITEVEX.XHunt.Arena.Model
{
	class XHuntCloseResult
	{
		public readonly int MachineId;
		public readonly XHuntCloseAction Action;

		public XHuntCloseResult(XHuntCloseAction action, int machineId = -1)
		{
			MachineId = machineId;
			Action = action;
		}
	}
}
