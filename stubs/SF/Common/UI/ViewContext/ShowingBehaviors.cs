// Stand-in for the framework's preset showing behaviours (SF.Common.UI.ViewContext.ShowingBehaviors<T>): each call
// gives a new behaviour. The empty one shows a view as it is, with no effect around it; the others name the effect
// (fade, snapshot of the screen behind...), which the stand-in view context does not draw.
namespace SF.Common.UI.ViewContext
{
    public static class ShowingBehaviors<T>
    {
        public static GenericShowingBehavior<T> EmptyShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> DefaultShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> NoFadeShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> SnapshotBackShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> NoScaleShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> TutorialShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> SnapshotWithFadeBackShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> FadeShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> InvisibleShowingBehavior() => new GenericShowingBehavior<T>();

        public static GenericShowingBehavior<T> NullShowingBehavior() => new GenericShowingBehavior<T>();
    }
}
