// Stand-in for the framework's canvas factory (SF.Common.View.CanvasFactory.ICanvasFactory): a screen's layers, by
// their number.
using Monosyne.Scene.V3;

namespace SF.Common.View.CanvasFactory
{
    public interface ICanvasFactory
    {
        ContainerNode ResolveContainer(int layer);
    }
}
