// Stand-in for the framework's web image loader (SF.Common.Network.WebImageLoader): loads a picture's file from its URL
// through the web loader (no image is decoded here); Load also keeps the file in the image cache, under the hash of its URL.
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Core.Cache;

namespace SF.Common.Network
{
    public class WebImageLoader : IWebImageLoader
    {
        private readonly IWebLoader _webLoader;
        private readonly CacheManager _imageCache;

        public WebImageLoader(IWebLoader webLoader)
        {
            _webLoader = webLoader;
        }

        public WebImageLoader(IWebLoader webLoader, CacheManager imageCache) : this(webLoader)
        {
            _imageCache = imageCache;
        }

        public Task<Stream> LoadInQueue(string url, CancellationToken token) => _webLoader.LoadInQueue(url, token);

        /// <summary>The same, not cut short (123's clan tutorial pages).</summary>
        public Task<Stream> LoadInQueue(string url) => LoadInQueue(url, CancellationToken.None);

        /// <summary>The same, kept in the image cache as Load keeps it when isCached (123's clan logos cache their own sprites).</summary>
        public Task<Stream> LoadInQueue(string url, CancellationToken token, bool isCached) =>
            isCached ? Load(url, token) : LoadInQueue(url, token);

        /// <summary>Load, not cut short.</summary>
        public Task<Stream> Load(string url) => Load(url, CancellationToken.None);

        /// <summary>The picture's file as a sprite sheet (none decoded here: the sheet holds the file's bytes); null when it could not be had.</summary>
        public async Task<Monosyne.Sprite.SpriteFrameSheet> LoadAsSpriteFrameSheet(string url, CancellationToken token, bool inQueue, System.TimeSpan timeout)
        {
            using (var picture = inQueue ? await LoadInQueue(url, token) : await Load(url, token))
            {
                if (picture == null)
                    return null;
                var bytes = new MemoryStream();
                await picture.CopyToAsync(bytes, token);
                return new Monosyne.Sprite.SpriteFrameSheet(bytes.ToArray());
            }
        }

        public async Task<Stream> Load(string url, CancellationToken token)
        {
            var picture = await _webLoader.LoadInQueue(url, token);
            if (_imageCache == null)
                return picture;
            var bytes = new MemoryStream();
            await picture.CopyToAsync(bytes, token);
            await _imageCache.Store(new ByteArrayContent(bytes.ToArray()), _imageCache.CreateHash(url));
            bytes.Position = 0;
            return bytes;
        }
    }
}
