// Stand-in written from the program's callers: BRITEVEX.SlotEventDispatcher.EventData.BaseEventData is used here but not held by this program.

namespace BRITEVEX.SlotEventDispatcher.EventData
{
    public partial class BaseEventData<T>
    {
        public BaseEventData() { }
        public BaseEventData(global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.JackpotWin value) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.JackpotWin Value { get; set; }
    }
}
