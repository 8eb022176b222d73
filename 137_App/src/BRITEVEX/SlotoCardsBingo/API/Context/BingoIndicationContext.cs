using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.API.Context
{
    /// <summary>
    /// Where a bingo indication (the in-machine widget, the lobby icon) is shown: its view context, the node it
    /// goes into (none for the widget, which registers itself with the machine's widgets) and the token that ends
    /// it.
    /// </summary>
    public class BingoIndicationContext
    {
        public BingoIndicationContext(IViewContext viewContext, Monosyne.Scene.V3.ContainerNode container,
            CancellationToken disposeToken)
        {
            ViewContext = viewContext;
            Container = container;
            DisposeToken = disposeToken;
        }

        public IViewContext ViewContext { get; }
        public Monosyne.Scene.V3.ContainerNode Container { get; }
        public CancellationToken DisposeToken { get; }
    }
}
