/*
 * Sprite node that shows an image fetched by URL through the shared image cache. LoadImage never
 * throws: failures are logged unless the node was deinitialized meanwhile. Url holds the URL of
 * the shown image and _loadingUrl the latest requested one, so only the newest request may set the
 * frame sheet. ClearImage resets both and empties the sprite.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Common.Cache
{
    public class ImageCacheNode : SpriteFrameSheetReferenceNode
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(
            "ImageCacheNode");

        private readonly IImageCache _imageCache;
        /// <summary>
        /// Cancelled on deinitialize and checked after awaits; it is not passed to the image cache.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken;
        private string _loadingUrl;

        public ImageCacheNode(Monosyne.Game game, IImageCache imageCache) : base(game)
        {
            _imageCache = imageCache;
            _disposeToken = new CancellationTokenSource();
        }

        protected override void OnDeinitialize()
        {
            // Cancelling before base deinitialization lets loads that are still awaiting see the
            // node as gone.
            _disposeToken.Cancel();
            _disposeToken.Dispose();

            base.OnDeinitialize();
        }

        public string Url { get; private set; }

        public async Task<Unit> LoadImage(string url)
        {
            try
            {
                await LoadImageInternal(url);
            }
            catch (Exception ex)
            {
                // Errors raised after deinitialization are dropped without logging.
                if (_disposeToken.IsCancellationRequested)
                {
                    return Unit.Nothing;
                }

                Log.Error($"Image '{url}' were not cached.", ex);
            }

            return Unit.Nothing;
        }

        public void ClearImage()
        {
            Url = _loadingUrl = null;
            SetSpriteFrameSheet(null);
        }

        private async Task<Unit> LoadImageInternal(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                ClearImage();
                return Unit.Nothing;
            }

            // A repeat request for the image already shown is skipped; if the frame sheet was
            // lost, the same URL is loaded again.
            if (Url == url && SpriteRenderer.SpriteFrameSheet != null)
            {
                return Unit.Nothing;
            }

            // Clearing first removes the old picture during the load and records this URL as the
            // only one allowed to land.
            ClearImage();
            _loadingUrl = url;

            var frameSheet = await _imageCache.LoadImage(url, true);

            // The node may have been deinitialized during the await, and setting a frame sheet
            // then would act on a dead node; a load that a later LoadImage or ClearImage replaced
            // is dropped, so its late image does not overwrite the newer one.
            if (_disposeToken.IsCancellationRequested || _loadingUrl != url)
            {
                return Unit.Nothing;
            }

            Url = url;
            SetSpriteFrameSheet(frameSheet);

            return Unit.Nothing;
        }
    }
}
