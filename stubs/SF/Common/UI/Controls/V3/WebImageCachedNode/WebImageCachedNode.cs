// Stand-in for the framework's cached web image (SF.Common.UI.Controls.V3.WebImageCachedNode): a web image node whose
// pictures are kept in the app's image cache; it keeps the URL it was last asked to show.
using System;
using Monosyne;
using SF.Common.Network;

namespace SF.Common.UI.Controls.V3.WebImageCachedNode
{
    public class WebImageCachedNode : WebImageNode
    {
        public WebImageCachedNode(Game game, IWebImageLoader imageLoader, bool keepAspectRatio = false) : base(game, imageLoader, keepAspectRatio)
        {
            KeepAspectRatio = keepAspectRatio;
        }

        /// <summary>Without the aspect ratio said: as the plain web image node is made.</summary>
        public WebImageCachedNode(Game game, IWebImageLoader imageLoader) : base(game, imageLoader)
        {
        }

        public bool KeepAspectRatio { get; }

        /// <summary>Raised instead of Loaded when the picture at the URL was in the cache.</summary>
        public event Action LoadedFromCache;

        /// <summary>Shows the picture at the URL (the requester names who asked): from the cache when it holds it,
        /// else loaded and then kept in the cache.</summary>
        public void LoadAsync(string url, string requester)
        {
            var cache = ImageCacheRepository.GetInstance();
            if (cache.TryGetCache(url, requester, out _))
            {
                LoadedFromCache?.Invoke();
                return;
            }

            Loaded += loaded =>
            {
                if (loaded)
                {
                    cache.Store(url, requester);
                }
            };
            Url = url;
        }
    }
}
