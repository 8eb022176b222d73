// Stand-in for the framework's controller base (SF.Common.Controllers.Infra.ControllerBase), its events: a bubbling
// event goes from the controller up through its parents (Parent) until one handles it; a diving event down through its children.
using Core.Controllers.Infra.Events;

namespace SF.Common.Controllers.Infra
{
    public partial class ControllerBase
    {
        public void DispatchBubblingEvent(IEvent e)
        {
            for (IControllerBase controller = this; controller != null; controller = controller.Parent)
                if (controller is ControllerBase handler && handler.HandleEvent(e))
                    return;
        }

        /// <summary>A diving event goes from the controller down to each of its children, and theirs, until one handles it.</summary>
        public bool DispatchDivingEvent(IEvent e)
        {
            if (HandleEvent(e))
                return true;
            foreach (var child in Controllers)
                if (child.DispatchDivingEvent(e))
                    return true;
            return false;
        }

        /// <summary>True when the controller has handled the event, which then goes no further.</summary>
        protected virtual bool HandleEvent(IEvent e) => false;
    }
}
