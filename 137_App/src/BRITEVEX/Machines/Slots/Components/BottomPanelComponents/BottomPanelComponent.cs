// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelComponents.BottomPanelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    public partial class BottomPanelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public static global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet CompositeTotalBet { get; set; }
        public static global::BRITEVEX.Machines.UI.Panels.BottomPanelItems.IMaxBetTooltip GetMaxBetTooltip() => default;
    }
}
