/*
 * Downloads images by url through the web image loader, decodes them into sprite frame sheets and
 * keeps them in a concurrent cache keyed by url. LoadImage answers from the cache first, and
 * otherwise shares one pending load task per url so concurrent callers await the same download.
 * LoadImageInternal fetches the stream, CreateSprite decodes it and disposes the stream, and the
 * result is stored with GetOrAdd when caching is requested. Dispose cancels the shared token, so
 * loads whose stream arrives afterwards return null, and then disposes the cached sprites and
 * empties both maps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Graphics;
using Monosyne.Images;
using Monosyne.Media;
using Monosyne.Sprite;
using SF.Common.Network;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Common.Cache
{
    internal class ImageCache : IImageCache
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ImageCache");

        private readonly Monosyne.Game _game;
        private readonly IWebImageLoader _webImageLoader;

        /// <summary>
        /// Cancelled by Dispose; it is passed to the web loader and checked again once the stream
        /// has arrived.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;
        /// <summary>
        /// Filled only by LoadImageInternal, and only when saveToCache is true and a sprite was
        /// actually created.
        /// </summary>
        private readonly ConcurrentDictionary<string, SpriteFrameSheet> _cachedImages;
        /// <summary>
        /// Holds the in-flight load per url, so a second LoadImage call for the same url awaits the
        /// running task instead of downloading again.
        /// </summary>
        private readonly ConcurrentDictionary<string, Task<SpriteFrameSheet>> _loadImageTasks;

        public ImageCache(Monosyne.Game game, IWebImageLoader webImageLoader)
        {
            _game = game;
            _webImageLoader = webImageLoader;

            _disposeToken = new CancellationTokenSource();
            _cachedImages = new ConcurrentDictionary<string, SpriteFrameSheet>();
            _loadImageTasks = new ConcurrentDictionary<string, Task<SpriteFrameSheet>>();
        }

        public void Dispose()
        {
            // The token is cancelled before ClearCache, so a load that completes during or after
            // clearing fails its cancellation check and returns null.
            _disposeToken.Cancel();
            _disposeToken.Dispose();

            ClearCache();
        }

        public async Task<SpriteFrameSheet> LoadImage(string url, bool saveToCache = true)
        {
            if (_cachedImages.TryGetValue(url, out var cachedSprite))
            {
                return cachedSprite;
            }

            // Callers that find an existing task get that task's result. The flags of the call
            // that created it therefore apply to every caller, e.g. if the first call passed
            // saveToCache=false, a concurrent caller passing true also receives an uncached
            // sprite.
            if (!_loadImageTasks.TryGetValue(url, out var task))
            {
                task = LoadImageInternal(url, saveToCache);
                _loadImageTasks.TryAdd(url, task);
            }

            try
            {
                // Failed loads come back as null rather than as exceptions, because
                // LoadImageInternal catches everything.
                return await task;
            }
            finally
            {
                // Dropping the entry after completion means a null result is not remembered, so a
                // later call for that url starts a fresh download.
                if (!_disposeToken.IsCancellationRequested)
                {
                    _loadImageTasks.TryRemove(url, out _);
                }
            }
        }

        /// <summary>
        /// Returns null when the url is not cached; it never starts a load.
        /// </summary>
        public SpriteFrameSheet GetImageFromCache(string url)
        {
            _cachedImages.TryGetValue(url, out var sprite);

            return sprite;
        }

        /// <summary>
        /// The removed sprite is not disposed here.
        /// </summary>
        public void RemoveImageFromCache(string url)
        {
            _cachedImages.TryRemove(url, out _);
        }

        /// <summary>
        /// Disposes every cached sprite that is not already disposed before emptying the maps;
        /// pending load tasks are only forgotten, not cancelled.
        /// </summary>
        public void ClearCache()
        {
            DisposeSprites(_cachedImages);

            _cachedImages.Clear();
            _loadImageTasks.Clear();
        }

        private async Task<SpriteFrameSheet> LoadImageInternal(string url, bool saveToCache)
        {
            try
            {
                var stream = await _webImageLoader.LoadInQueue(url, _disposeToken.Token);
                if (_disposeToken.IsCancellationRequested)
                {
                    return null;
                }

                // Logged only; CreateSprite returns null for a null stream, and a null sprite is
                // not cached.
                if (stream == null)
                {
                    Log.Error($"Stream for image '{url}' were not loaded.");
                }
                
                var sprite = CreateSprite(stream);
                if (sprite == null)
                {
                    Log.Error($"Sprite for image '{url}' were not created.");
                }
                
                if (saveToCache && sprite != null)
                {
                    // GetOrAdd keeps the first sprite for a url; a duplicate is disposed and the
                    // stored one is returned instead.
                    var storedSprite = _cachedImages.GetOrAdd(url, sprite);
                    if (storedSprite != sprite)
                    {
                        sprite.Dispose();
                        sprite = storedSprite;
                    }
                }

                return sprite;
            }
            catch (Exception e)
            {
                // Any exception from downloading or decoding is logged and turns into a null
                // result.
                Log.Error($"Image '{url}' were not cached.", e);
            }

            return null;
        }

        /// <summary>
        /// Decodes through the platform's image media provider and wraps the texture with
        /// SpriteFrameSheet.Create; the using block disposes the stream whether or not decoding
        /// succeeds.
        /// </summary>
        private SpriteFrameSheet CreateSprite(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }
            
            using (stream)
            {
                var imageProvider = _game.Platform.GetMediaProvider(typeof(IImageProvider)) as IImageProvider;

                var texture = TextureReader.ReadTexture(stream, imageProvider, _game.Platform);

                // Null when the texture could not be read, which the caller logs and does not
                // cache.
                return texture != null ? SpriteFrameSheet.Create(texture) : null;
            }
        }

        /// <summary>
        /// Null and already-disposed entries are skipped, so clearing twice never disposes a sprite
        /// twice.
        /// </summary>
        private void DisposeSprites(ConcurrentDictionary<string, SpriteFrameSheet> spritesDic)
        {
            foreach (var spritePair in spritesDic)
            {
                if (spritePair.Value != null && !spritePair.Value.IsDisposed)
                {
                    spritePair.Value.Dispose();
                }
            }
        }
    }
}
