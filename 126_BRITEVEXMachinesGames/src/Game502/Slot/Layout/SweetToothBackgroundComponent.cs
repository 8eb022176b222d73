/*
 * Switches the free-spins background to the respins background whenever the slot state raises
 * StartGeneralRespin. The handler is added after base initialisation and removed before base
 * disposal.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents;

namespace BRITEVEX.Machines.Games.Game502.Slot.Layout
{
    public class SweetToothBackgroundComponent : CashSlotMultiEngineFreeSpinsBackgroundComponentV3
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();
            GameEnvironment.SlotState.StartGeneralRespin += OnRespinBeginState;
        }

        private void OnRespinBeginState(SpinResponseEx obj)
        {
            SetReSpinsBg();
        }

        protected override void OnDispose()
        {
            GameEnvironment.SlotState.StartGeneralRespin -= OnRespinBeginState;
            base.OnDispose();
        }
    }
}
