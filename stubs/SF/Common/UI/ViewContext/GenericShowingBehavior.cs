// Stand-in for the framework's configurable showing behaviour (SF.Common.UI.ViewContext.GenericShowingBehavior<T>):
// a showing behaviour that the preset factory (ShowingBehaviors<T>) hands out.
namespace SF.Common.UI.ViewContext
{
    public class GenericShowingBehavior<T> : IShowingBehavior<T>
    {
    }
}
