// Stand-in written from the program's callers: SF.Common.Screen.ImageUrlResolverBase is used here but not held by this program.

namespace SF.Common.Screen
{
    public partial class ImageUrlResolverBase
    {
        public ImageUrlResolverBase() { }
        public ImageUrlResolverBase(global::SF.Common.Screen.ScreenSettings screenSettings, int cacheId) { }
        public virtual bool IsRatio4x3 { get; set; }
        public virtual string UrlWithCache(string arg0) => default;
    }
}
