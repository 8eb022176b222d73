/*
 * Builds a popup-showing command from the shared command context and the event info. The command's
 * result is a Task.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts
{
	public interface IShowPopupCommandBuilder
	{
		ICommandWithResult<System.Threading.Tasks.Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo);
	}
}
