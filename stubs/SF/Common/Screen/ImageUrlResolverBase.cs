// Stand-in for the framework's image address base (SF.Common.Screen.ImageUrlResolverBase): whether the screen is of the
// 4:3 shape (for pictures made per shape), and an address with the config's cache id, so a new id fetches the pictures
// again.
namespace SF.Common.Screen
{
    public abstract class ImageUrlResolverBase
    {
        private const float Ratio4x3 = 4f / 3f;

        private readonly ScreenSettings _screenSettings;
        private readonly int _cacheId;

        protected ImageUrlResolverBase(ScreenSettings screenSettings, int cacheId)
        {
            _screenSettings = screenSettings;
            _cacheId = cacheId;
        }

        /// <summary>Whether the screen is nearer 4:3 than wider.</summary>
        public bool IsRatio4x3 => _screenSettings != null && _screenSettings.ScreenRatio.Ratio <= Ratio4x3 + 0.01f;

        /// <summary>The address with the cache id as its "v" parameter (none when the id is 0).</summary>
        public string UrlWithCache(string url)
        {
            if (string.IsNullOrEmpty(url) || _cacheId == 0)
                return url;
            return url + (url.Contains("?") ? "&" : "?") + "v=" + _cacheId;
        }
    }
}
