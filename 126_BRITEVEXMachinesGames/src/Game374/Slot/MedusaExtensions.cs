/*
 * Adds a shortcut that returns the state machine of a container's first ControlNode child.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Fsm;
using Monosyne.Scene.V3.Equadrature;

namespace BRITEVEX.Machines.Games.Game374.Slot
{
	public static class MedusaExtensions
	{
		public static BaseState GetFirstChildsStateMachine(this ContainerNode obj)
		{
			return obj.GetFirstChild<ControlNode>().StateMachine;
		}
	}
}
