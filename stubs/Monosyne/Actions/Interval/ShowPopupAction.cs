// Stand-in for the engine's show-popup action (Monosyne.Actions.Interval.ShowPopupAction): when it begins, it sends the slot's
// event dispatcher the popup's event (its id, with the popup's info and a wait action the popup component releases when the
// popup has closed) and runs until then, or ends at once when it is not to wait for the close.
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using ReelsEngine.BaseGame;

namespace Monosyne.Actions.Interval
{
    public class ShowPopupAction : AbstractIntervalAction
    {
        private readonly string _eventId;
        private readonly ISlotEventDispatcher _slotEventDispatcher;
        private readonly IShowPopupEventInfo _showPopupEventInfo;
        private readonly bool _doNotWaitForEventClose;
        private WaitAction _waitAction;

        public ShowPopupAction(string eventId, ISlotEventDispatcher slotEventDispatcher, IShowPopupEventInfo showPopupEventInfo = null, bool doNotWaitForEventClose = false, bool doNotWaitForTransition = false)
        {
            _eventId = eventId;
            _slotEventDispatcher = slotEventDispatcher;
            _showPopupEventInfo = showPopupEventInfo;
            _doNotWaitForEventClose = doNotWaitForEventClose;
        }

        public override void Begin()
        {
            base.Begin();
            _waitAction = new WaitAction();
            _slotEventDispatcher.Dispatch(new SimpleEventWithId(_eventId, new WaitActionAndData(_showPopupEventInfo, _waitAction)));
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => _doNotWaitForEventClose || _waitAction.Skip;
    }
}
