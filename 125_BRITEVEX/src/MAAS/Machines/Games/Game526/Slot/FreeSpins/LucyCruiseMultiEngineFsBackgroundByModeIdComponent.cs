/*
 * Switches the slot background between its regular and free-spin looks by moving the scene node
 * with id background into the state named in the configuration for each mode.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins
{
    using BRITEVEX.Machines.Slots.Components.MultiEngine;
    using Monosyne.Ext.Utils.Scene;
    using Monosyne.Scene.V3;

    public class LucyCruiseMultiEngineFsBackgroundByModeIdComponent : MultiEngineFsBackgroundByModeIdComponent
    {
        private ISlotsComponents526Configuration _configuration;

        /// <summary>
        /// Replaces the base initialization with the background lookup; base.OnInitialize is not
        /// called.
        /// </summary>
        protected override void OnInitialize()
        {
            SlotBgObject = GameEnvironment.RootScene.BfSearch<ControlNode>("background");
        }

        /// <summary>
        /// Has to run before either background setter, since both read state names from it.
        /// </summary>
        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void SetRegularSpinBg()
        {
            SetActiveState(SlotBgObject, _configuration.SlotBgRegularSpinStateName);
        }

        public override void SetFreeSpinBg()
        {
            SetActiveState(SlotBgObject, _configuration.SlotBgFreeSpinStateName);
        }
    }
}
