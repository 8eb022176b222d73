using System.Collections.Generic;
using Monosyne.Events;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    /// <summary>
    /// The free-spins background of a multi-engine machine: the slot background is put in the state that the mode's key
    /// names in its state table ("regular" / "freespins" to a state index, as CommonConstants.FreespinsElementsStateNames),
    /// the index written through CommonConstants.StaticStatePattern.
    /// </summary>
    public class MultiEngineFsBackgroundByModeIdComponent : FreeSpinsBackgroundComponent
    {
        private Dictionary<string, int> _states = CommonConstants.FreespinsElementsStateNames;

        public void SetStates(Dictionary<string, int> states)
        {
            _states = states;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            SlotBgObject = SlotBgObject ?? GameEnvironment.RootScene.BfSearch<ControlNode>("background");
        }

        public override void SetFreeSpinBg()
        {
            SetActiveState(SlotBgObject, StateName(CommonConstants.FreespinsModeKey));
            SetActiveState(ReelBgObject, StateName(CommonConstants.FreespinsModeKey));
        }

        protected override void SetRegularSpinBg()
        {
            SetActiveState(SlotBgObject, StateName(CommonConstants.RegularModeKey));
            SetActiveState(ReelBgObject, StateName(CommonConstants.RegularModeKey));
        }

        /// <summary>Puts the node (when there is one) in the named state.</summary>
        protected void SetActiveState(ControlNode node, string stateName)
        {
            node?.StateMachine.SendEvent(new ParamEvent<string>(stateName));
        }

        private string StateName(string modeKey) => string.Format(CommonConstants.StaticStatePattern, _states[modeKey]);
    }
}
