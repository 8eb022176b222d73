/*
 * Extends the fixed free-spins background so that the scene node found under the name "jackpot" is
 * hidden when the free-spin background is set and shown again when the regular-spin background
 * returns. The node is looked up once in OnInitialize, so both setters depend on initialization
 * having run.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.FixedFreeSpinsIndicator;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot
{
    class FancyCatsFreeSpinsBackgroundComponent : FixedFreeSpinsBackgroundComponent
    {
        private ControlNode _jackpotBgObject;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _jackpotBgObject = GameEnvironment.RootScene.BfSearch<ControlNode>("jackpot");
        }

        public override void SetFreeSpinBg()
        {
            base.SetFreeSpinBg();
            // The base background switch runs first, then the jackpot node gets its own
            // state-machine event.
            _jackpotBgObject.PostStateMachineEvent("hide");
        }

        protected override void SetRegularSpinBg()
        {
            base.SetRegularSpinBg();
            _jackpotBgObject.PostStateMachineEvent("show");
        }
    }
}
