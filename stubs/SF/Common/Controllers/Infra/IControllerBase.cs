// Stand-in for the framework's controller contract (SF.Common.Controllers.Infra.IControllerBase): a controller that
// others hand on as a parent (085's PlayPachinkoParams carries one): its view context, and the child controllers added
// to it (125's second currency commands show their views and add their controllers through one).
namespace SF.Common.Controllers.Infra
{
    public interface IControllerBase
    {
        SF.Common.View.ViewContext ViewContext { get; }

        void AddController(ControllerBase controller);

        ControllerState State { get; }

        System.Threading.CancellationToken StopToken { get; }

        void RemoveController(ControllerBase controller);
    }
}
