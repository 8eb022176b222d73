// Stand-in for the framework's cache of loaded web pictures (SF.Common.UI.Controls.V3.WebImageCachedNode): one per app;
// it holds the URLs whose pictures a cached web image node loaded, and the sprite sheets features keep, each in its scope.
using System.Collections.Concurrent;

namespace SF.Common.UI.Controls.V3.WebImageCachedNode
{
    public class ImageCacheRepository
    {
        private static readonly ImageCacheRepository Instance = new ImageCacheRepository();

        private readonly ConcurrentDictionary<string, string> _loaded = new ConcurrentDictionary<string, string>();

        public static ImageCacheRepository GetInstance() => Instance;


        public void Store(string url, string requester) => _loaded[url ?? string.Empty] = requester;

        private readonly ConcurrentDictionary<(string Scope, string Url), ImageCacheItem> _sheets =
            new ConcurrentDictionary<(string Scope, string Url), ImageCacheItem>();

        /// <summary>
        /// Whether the picture at the URL was loaded before: the sprite sheet kept for it in the scope (a feature's own part
        /// of the cache), else an item with no sheet when a node loaded it (Store).
        /// </summary>
        public bool TryGetCache(string url, string scope, out ImageCacheItem item)
        {
            if (_sheets.TryGetValue((scope, url ?? string.Empty), out item))
                return true;
            item = _loaded.ContainsKey(url ?? string.Empty) ? new ImageCacheItem(null) : null;
            return item != null;
        }

        /// <summary>Keeps the sprite sheet for the URL in the scope (replacing one kept, when asked to).</summary>
        public bool TryAddItem(string url, string scope, Monosyne.Sprite.SpriteFrameSheet sheet, bool replace)
        {
            var item = new ImageCacheItem(sheet);
            if (replace)
            {
                _sheets[(scope, url ?? string.Empty)] = item;
                return true;
            }
            return _sheets.TryAdd((scope, url ?? string.Empty), item);
        }

        public void RemoveItem(string url, string scope) => _sheets.TryRemove((scope, url ?? string.Empty), out _);

        /// <summary>Lets go of every sheet kept in the scope.</summary>
        public void RemoveScope(string scope)
        {
            foreach (var key in _sheets.Keys)
                if (key.Scope == scope)
                    _sheets.TryRemove(key, out _);
        }
    }
}
