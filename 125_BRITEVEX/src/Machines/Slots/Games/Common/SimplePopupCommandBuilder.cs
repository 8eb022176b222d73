/*
 * Builds the command that shows a simple floating popup loaded from a fixed path. Each Build call
 * creates a new show command wired with the context's controller, loading overlay factory and stop
 * token source. It also adds an initialize command that loads the popup from the stored path
 * through the machine UI factory and passes it the event info.
 */
using ReelsEngine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class SimplePopupCommandBuilder : IShowPopupCommandBuilder
	{
		public SimplePopupCommandBuilder(string popupPath)
		{
			_popupPath = popupPath;
		}

		private readonly string _popupPath;

		public Commands.Base.ICommandWithResult<System.Threading.Tasks.Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
		{
			return new ShowUnitPopupCommand<SimpleFloatingPopup>(
				context.Controller,
				context.LoadingOverlayFactory,
				new SimpleFloatingPopupInitializeCommand<SimpleFloatingPopup>(_popupPath, context.MachineUiFactory, showPopupEventInfo),
				context.StopTokenSource);
		}
	}
}
