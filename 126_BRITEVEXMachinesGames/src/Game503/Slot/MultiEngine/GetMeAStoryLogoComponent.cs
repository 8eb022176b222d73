/*
 * Drives the "logo_anim" node through free spins. It posts "static" at initialization and when
 * free spins stop. When free spins start, it keeps "static" for the listed modes and otherwise
 * posts "default" and hides the logo. The handlers are subscribed in OnInitialize and removed in
 * OnDispose.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game503.Slot.MultiEngine
{
    internal class GetMeAStoryLogoComponent : SlotComponentBase
    {
        private ControlNode _logo;
        private IEnumerable<int> _staticFreeSpinModes;

        /// <summary>
        /// Must run before free spins start, because OnStartFreeSpins calls LINQ Contains on this
        /// sequence, which throws on null.
        /// </summary>
        public void Configure(IEnumerable<int> staticFreeSpinModes)
        {
            _staticFreeSpinModes = staticFreeSpinModes;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
            // The result is used without a check, so the scene must contain a node with this name
            // for the calls below.
            _logo = GameEnvironment.RootScene.BfSearch<ControlNode>("logo_anim");
            _logo.PostStateMachineEvent("static");
        }

        protected override void OnDispose()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
            base.OnDispose();
        }

        private void OnStartFreeSpins(SpinResponseEx response)
        {
            // The mode is read from CurrentResponse, not from the handler's response argument.
            _logo.PostStateMachineEvent(_staticFreeSpinModes.Contains(CurrentResponse.FreeSpinModeId) ? "static" : "default");
            if (!_staticFreeSpinModes.Contains(CurrentResponse.FreeSpinModeId))
            {
                // The logo stays hidden until free spins stop, and OnStopFreeSpins makes it
                // visible again before posting "static".
                _logo.Visible = false;
            }
        }

        private void OnStopFreeSpins(SpinResponseEx response)
        {
            if (!_logo.Visible)
            {
                _logo.Visible = true;
            }

            _logo.PostStateMachineEvent("static");
        }
    }
}
