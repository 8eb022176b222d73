// Stand-in for the framework's cache of loaded web pictures (SF.Common.UI.Controls.V3.WebImageCachedNode): one per app;
// it holds the URLs whose pictures a cached web image node loaded, with who asked for each.
using System.Collections.Concurrent;

namespace SF.Common.UI.Controls.V3.WebImageCachedNode
{
    public class ImageCacheRepository
    {
        private static readonly ImageCacheRepository Instance = new ImageCacheRepository();

        private readonly ConcurrentDictionary<string, string> _loaded = new ConcurrentDictionary<string, string>();

        public static ImageCacheRepository GetInstance() => Instance;

        /// <summary>Whether the picture at the URL was loaded before; cached names who loaded it.</summary>
        public bool TryGetCache(string url, string requester, out string cached) =>
            _loaded.TryGetValue(url ?? string.Empty, out cached);

        public void Store(string url, string requester) => _loaded[url ?? string.Empty] = requester;
    }
}
