// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents.SlotEventContainer (the cash
// slots' slot event ids, read by machine 469's animation components) is used here but not held by this program. The init animations' id is the
// one every machine raises ("AddInitAnimationsEvent"); the coin-grab win popup's id no caller shows, so it is its own name.
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents
{
    public static class SlotEventContainer
    {
        public const string AddInitAnimationsEventId = "AddInitAnimationsEvent";

        public const string ShowWinCoinGrabPopupEvent = "ShowWinCoinGrabPopupEvent";
    }
}
