/*
 * Holds the picker scene root and its item buttons, which the finish animation indexes by the
 * picked item number.
 */
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Games.Game382.Slot.ScatterMiniGame
{
	internal class VegasCashPickerMiniGameUiControl
	{
		public readonly AbstractNode RootScene;
		public readonly WidgetNode[] Buttons;

		public VegasCashPickerMiniGameUiControl(ContainerNode rootSceneObject)
		{
			this.RootScene = rootSceneObject;
			// Button order must match the server's Choose index.
			this.Buttons = rootSceneObject.GetAllChildByPattern<WidgetNode>("item_{0}").ToArray();
		}
	}
}
