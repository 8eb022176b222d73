// Stand-in written from the program's callers: Monosyne.Actions.Interval.ShowPopupAction is used here but not held by this program.

namespace Monosyne.Actions.Interval
{
    public partial class ShowPopupAction : global::Monosyne.Actions.Interval.AbstractIntervalAction
    {
        public ShowPopupAction() { }
        public ShowPopupAction(string popupRespinId, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher) { }
        public ShowPopupAction(string showFsCounterEventId, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, dynamic showPopupEventInfo) { }
        public ShowPopupAction(string arg0, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, global::BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType.PersonalJackpotShowPopupEventInfo arg2, bool arg3) { }
        public ShowPopupAction(string showFsCounterEventId, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, dynamic arg2, bool doNotWaitForEventClose, bool doNotWaitForTransition) { }
    }
}
