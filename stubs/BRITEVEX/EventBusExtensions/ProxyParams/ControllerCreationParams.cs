// Stand-in for the framework's bus parameters (BRITEVEX.EventBusExtensions.ProxyParams.ControllerCreationParams): the
// view context and canvas that a controller created over the bus is to show on.
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.EventBusExtensions.ProxyParams
{
    public class ControllerCreationParams
    {
        public ControllerCreationParams(IViewContext viewContext, ContainerNode canvas)
        {
            ViewContext = viewContext;
            Canvas = canvas;
        }

        public IViewContext ViewContext { get; }

        public ContainerNode Canvas { get; }
    }
}
