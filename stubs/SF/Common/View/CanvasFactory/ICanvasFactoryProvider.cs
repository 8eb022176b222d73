// Stand-in for the framework's canvas factories (SF.Common.View.CanvasFactory.ICanvasFactoryProvider), which the left
// panel activation takes; none of its members are used in the build.
namespace SF.Common.View.CanvasFactory
{
    public interface ICanvasFactoryProvider
    {
    }
}
