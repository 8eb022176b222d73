// Stand-in written from the program's callers: BRITEVEX.EventAggregator.GameEnvironment is used here but not held by this program.

namespace BRITEVEX.EventAggregator
{
    public partial class GameEnvironment
    {
        public static global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher SlotEventDispatcher { get; set; }
        public static global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider SlotState { get; set; }
    }
}
