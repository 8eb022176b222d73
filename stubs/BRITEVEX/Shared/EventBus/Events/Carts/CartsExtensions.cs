// Stand-in written from the program's callers: BRITEVEX.Shared.EventBus.Events.Carts.CartsExtensions is used here but not held by this program.

namespace BRITEVEX.Shared.EventBus.Events.Carts
{
    public static partial class CartsExtensions
    {
        public static void Bubble(this global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher self, global::BRITEVEX.EventBusExtensions.Events.OpenArenaEvent @default) { }
    }
}
