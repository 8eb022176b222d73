// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.EnchantedOzEmeraldPanelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class EnchantedOzEmeraldPanelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public virtual global::Monosyne.Actions.Interval.EmptyIntervalAction BuildAddEmeraldsAction(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx response) => default;
        public event global::System.Action<global::BRITEVEX.Machines.Networking.Model.SpinResponseEx> ShowEmeraldBonus;
    }
}
