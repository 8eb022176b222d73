/*
 * Immutable collect outcome holding a success flag, the close action that follows, and a MachineId
 * that defaults to -1 when not supplied.
 */
namespace BRITEVEX.XHunt.Arena.Model
{
	class CollectResult
	{
		public readonly bool Success;
		public readonly int MachineId;
		public readonly XHuntCloseAction CloseAction;
		
		public CollectResult(bool success, XHuntCloseAction closeAction, int machineId = -1)
		{
			Success = success;
			CloseAction = closeAction;
			MachineId = machineId;
		}
	}
}
