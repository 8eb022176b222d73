// Stand-in for the Monosyne engine's typed asset loading (Monosyne.Content): a content manager's named asset as the
// type asked for (null when the folder has no such asset).
namespace Monosyne.Content
{
    public static class ContentManagerExtensions
    {
        public static T Load<T>(this IContentManager contentManager, string name) where T : class =>
            contentManager.Load(typeof(T), name) as T;
    }
}
