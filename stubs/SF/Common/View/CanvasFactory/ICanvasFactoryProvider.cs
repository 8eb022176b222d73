// Stand-in for the framework's canvas factories (SF.Common.View.CanvasFactory.ICanvasFactoryProvider): the canvas
// factory of a screen controller by its name (none while that controller's screen is not up).
namespace SF.Common.View.CanvasFactory
{
    public interface ICanvasFactoryProvider
    {
        ICanvasFactory ResolveFactory(string name);
    }
}
