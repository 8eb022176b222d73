/*
 * Switches the game logo between a free-spins look and its default look by listening to the slot
 * state's general free-spin start and stop events. The logo node is found by configured id and set
 * to "default" on initialize, so SetConfig must come first. Both handlers are detached in
 * OnDispose.
 */
using System.Linq;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game516.Slot.MultiEngine
{
    public class Episodes2LogoComponent : SlotComponentBase
    {
        private ControlNode _logo;
        private ISlotComponents516Configuration _configuration;

        public void SetConfig(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;

            _logo = GameEnvironment.RootScene.BfSearch<ControlNode>(_configuration.LogoId);

            _logo.PostStateMachineEvent("default");
        }

        protected override void OnDispose()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;

            base.OnDispose();
        }

        private void OnStartFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response)
        {
            // Modes in FreeSpinModesForLogoChange show the logo in its "fs" state, and any other
            // mode hides the logo until free spins stop. The mode is read from CurrentResponse,
            // not from the handler's argument.
            if (_configuration.FreeSpinModesForLogoChange.Contains(CurrentResponse.FreeSpinModeId))
            {
                _logo.Visible = true;
                _logo.PostStateMachineEvent("fs");
            }
            else
            {
                _logo.Visible = false;
                _logo.PostStateMachineEvent("default");
            }
        }

        private void OnStopFreeSpins(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response)
        {
            if (!_logo.Visible)
            {
                _logo.Visible = true;
            }
            _logo.PostStateMachineEvent("default");
        }
    }
}
