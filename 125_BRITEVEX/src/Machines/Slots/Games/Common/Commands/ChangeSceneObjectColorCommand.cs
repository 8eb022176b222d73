/*
 * Sets the tint colour of one scene node's transform model to a fixed colour when executed.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands
{
	public class ChangeSceneObjectColorCommand : ICommand
	{
		private readonly ControlNode _sceneObject;
		private readonly Monosyne.Color _color;

		public ChangeSceneObjectColorCommand(ControlNode sceneObject, Monosyne.Color color)
		{
			_sceneObject = sceneObject;
			_color = color;
		}

		public void Execute()
		{
			// The colour is captured at construction, so executing the command again reapplies the
			// same value.
			_sceneObject.TransformModel.Color = _color;
		}
	}
}
