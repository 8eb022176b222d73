/*
 * Base for slot popup components that gives them one helper. The helper signals that the
 * start-game animation has finished by immediately executing a command that dispatches
 * StartGameAnimationCompleteEvent.Default on the slot event dispatcher.
 */
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Actions;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Common;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
	public class BaseStartSlotPopupComponent : SlotComponentBase
	{
		protected void NotifyStartGameAnimationComplete()
		{
			DispatchEventCommand e = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, StartGameAnimationCompleteEvent.Default);
			e.Execute();
		}
	}
}
