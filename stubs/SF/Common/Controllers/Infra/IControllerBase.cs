// Stand-in for the framework's controller contract (SF.Common.Controllers.Infra.IControllerBase): a controller that
// others hand on as a parent (085's PlayPachinkoParams carries one): its view context, and the child controllers added
// to it (125's second currency commands show their views and add their controllers through one), its parent and the
// events it sends up and down the tree (125's slot components send theirs through the slot's controller).
namespace SF.Common.Controllers.Infra
{
    public interface IControllerBase
    {
        SF.Common.View.ViewContext ViewContext { get; }

        void AddController(ControllerBase controller);

        /// <summary>The view context the controller shows its views on (025's jackpot machine controller sets it on a child).</summary>
        void SetViewContext(SF.Common.UI.IViewContext viewContext);

        ControllerState State { get; }

        System.Threading.CancellationToken StopToken { get; }

        void RemoveController(ControllerBase controller);

        /// <summary>The controller's parent (none for a root).</summary>
        IControllerBase Parent { get; }

        /// <summary>The event goes up from the controller through its parents until one handles it.</summary>
        void DispatchBubblingEvent(global::Core.Controllers.Infra.Events.IEvent e);

        /// <summary>The event goes down from the controller through its children until one handles it.</summary>
        bool DispatchDivingEvent(global::Core.Controllers.Infra.Events.IEvent e);
    }
}
