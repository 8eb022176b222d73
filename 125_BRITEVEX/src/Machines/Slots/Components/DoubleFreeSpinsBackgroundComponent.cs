/*
 * Adds a background node whose state machine follows the free-spin background: after each base
 * switch it posts fs for free spins or default for regular spins to that node.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
	public class DoubleFreeSpinsBackgroundComponent : FreeSpinsBackgroundComponent
	{
		private ControlNode _back;

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_back = GameEnvironment.RootScene.FindById<ControlNode>("background");
		}

		public override void SetFreeSpinBg()
		{
			base.SetFreeSpinBg();
			_back.PostStateMachineEvent("fs");
		}

		protected override void SetRegularSpinBg()
		{
			base.SetRegularSpinBg();
			_back.PostStateMachineEvent("default");
		}
	}
}
