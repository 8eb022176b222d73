// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features.CashSlotMultiEngineNInRowPopupComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Features
{
    public partial class CashSlotMultiEngineNInRowPopupComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool ShowDuringFreeSpins { get; set; } = true;
        public int[] DontShowForIcons { get; set; }
    }
}
