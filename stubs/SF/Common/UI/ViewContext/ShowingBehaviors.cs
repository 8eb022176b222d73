// Stand-in for the framework's preset showing behaviours (SF.Common.UI.ViewContext.ShowingBehaviors<T>): each call
// gives a new behaviour. The empty one shows a view as it is, with no effect around it.
namespace SF.Common.UI.ViewContext
{
    public static class ShowingBehaviors<T>
    {
        public static GenericShowingBehavior<T> EmptyShowingBehavior() => new GenericShowingBehavior<T>();
    }
}
