// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents.CashSlotAdditionalUiElementsComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.UIComponents
{
    public partial class CashSlotAdditionalUiElementsComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual void SetActualState(int arg0) { }
        public virtual dynamic elAdditionalElements { get; set; }
    }
}
