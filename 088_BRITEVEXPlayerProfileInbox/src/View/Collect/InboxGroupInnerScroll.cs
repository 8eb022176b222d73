/*
 * A TableNode that drops any wheel event whose touch location IsInPoint accepts, and hands every
 * other event, including wheel events outside that point test, to the base dispatch.
 */
using Monosyne;
using Monosyne.Events;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.PlayerProfile.Inbox.View.Collect
{
    public class InboxGroupInnerScroll : TableNode
    {
        public InboxGroupInnerScroll(Game game, IDataViewBinding binding = null, int capacity = 0) : base(game, binding, capacity)
        {
        }

        public override void DispatchEvent(Event e)
        {
            if (e is WheelEvent)
            {
                var wheelEvent = (WheelEvent)e;
                if (this.IsInPoint(wheelEvent.Touch.Location))
                {
                    // Returning before base.DispatchEvent means the base table's dispatch never
                    // receives this wheel event.
                    return;
                }
            }
            base.DispatchEvent(e);
        }
    }
}
