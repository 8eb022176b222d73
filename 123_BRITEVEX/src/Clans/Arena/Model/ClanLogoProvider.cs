/*
 * Builds and caches one sprite per clan logo so logos can be looked up synchronously by id.
 * PrepareLogoImages asks the logo service for the logo list once, starts a download-and-decode
 * task per logo that has a small URL, stores the tasks by logo id and waits for all of them;
 * GetLogoImage only returns sprites whose task has already finished. All loads share one
 * cancellation source, which Dispose cancels before freeing the finished sprites.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Images;
using Monosyne.Media;
using Monosyne.Scene.V3;
using Monosyne.Sprite;
using SF.Common.Image;
using SF.Common.Logging;
using SF.Common.Network;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.Logs;
using XLog;

namespace BRITEVEX.Clans.Arena.Model
{
    /// <summary>
    /// Downloads and caches small clan logo sprites keyed by logo id. Disposing it cancels loads
    /// in flight and frees completed sprites.
    /// </summary>
    public class ClanLogoProvider : IClanLogoProvider, IDisposable
    {
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        private readonly IClanLogoService _logoService;
        private readonly Game _game;
        private readonly WebImageLoader _webImageLoader;

        /// <summary>
        /// Set only after every task has completed without throwing; a task that returned null
        /// still counts, so true does not mean every logo is available.
        /// </summary>
        private bool _isLogoImagesPrepared;

        private Logger Log => LogManager.Default.GetLogger<ClanLogoProvider>();

        public bool IsLogoImagesPrepared => _isLogoImagesPrepared;

        public ClanLogoProvider(IClanLogoService logoService,
            Game game,
            WebImageLoader webImageLoader)
        {
            _logoService = logoService;
            _game = game;
            _webImageLoader = webImageLoader;
        }

        public SpriteReferenceNode GetLogoImage(string id)
        {
            _logoImages.TryGetValue(id, out var imageCreatingTask);
            // A missing id leaves the task null, and a task still running, faulted or cancelled
            // also yields null, so callers must treat null as not yet available.
            if (imageCreatingTask == null || imageCreatingTask.Status != TaskStatus.RanToCompletion)
            {
                return null;
            }

            return imageCreatingTask.Result;
        }

        private Dictionary<string, Task<SpriteReferenceNode>> _logoImages = new Dictionary<string, Task<SpriteReferenceNode>>();

        public async Task PrepareLogoImages()
        {
            // Tasks are created only on the first non-empty fill; later calls just await the same
            // tasks again. If the service returned nothing, the dictionary stays empty and the
            // next call asks again.
            if (_logoImages.Count == 0)
            {
                var logoModels = await _logoService.GetLogoModelList();
                
                // Returning here skips setting the prepared flag, so it stays false for an empty
                // list or once Dispose has run.
                if (logoModels.IsNullOrEmpty() || _cancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                        
                foreach (var logoModelItem in logoModels)
                {
                    if (logoModelItem.SmallLogoUrl.IsNullOrEmpty())
                    {
                        continue;
                    }

                    // Indexer assignment means a repeated id keeps the later entry's task.
                    _logoImages[logoModelItem.Id] =
                        // ReSharper disable once AssignNullToNotNullAttribute
                        GetImageCreatingTask(logoModelItem.SmallLogoUrl);
                }
            }
            
            // If any task throws, for example from the download, this await rethrows and the flag
            // below is not set.
            await Task.WhenAll(_logoImages.Values);
            _isLogoImagesPrepared = true;
        }

        private async Task<SpriteReferenceNode> GetImageCreatingTask(string url)
        {
            var stream = await _webImageLoader
                .LoadInQueue(url, _cancellationTokenSource.Token, isCached: false);

            // Checked after the await because Dispose may run while the download is pending; the
            // stream is released here since no sprite will own it.
            if (_cancellationTokenSource.IsCancellationRequested)
            {
                stream?.Dispose();
                return null;
            }
            
            Texture2D texture2D;
            try
            {
                texture2D = TextureReader.ReadTexture(stream, 
                    (IImageProvider)_game.Platform.GetMediaProvider(typeof(IImageProvider)), 
                    _game.Platform, string.Empty, default(ImageOption));

            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clans: ClanLogoProvider: Logo image creating was finished with error", e);
                stream?.Dispose();
                return null;
            }

            if (texture2D == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Clans: ClanLogoProvider: Logo image creating was finished with null result");
                stream?.Dispose();
                return null;
            }
            
            // On success the stream is not disposed but handed, with the texture, to
            // SmartStoredImage, which the sprite node then takes ownership of.
            var smartStoredImage = new SmartStoredImage((Game)_game, texture2D, stream);
            var spriteFrameSheet = SpriteFrameSheet.Create(texture2D);

            var spriteReferenceNode = new SpriteReferenceNode(_game);
            spriteReferenceNode.AddOwnership(smartStoredImage);
            spriteReferenceNode.SpriteFrameSheetReference = spriteFrameSheet;
            return spriteReferenceNode;
        }

        public void Dispose()
        {
            // The source is cancelled before disposal so pending loads stop; they check the
            // source's IsCancellationRequested, which stays safe after disposal. Sprites still
            // loading at this point are not disposed by this loop.
            if (!_cancellationTokenSource.IsCancellationRequested)
                _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();

            foreach (var logImage in _logoImages)
            {
                if (logImage.Value != null && logImage.Value.Status == TaskStatus.RanToCompletion)
                {
                    logImage.Value.Result.DisposeIfNotNull();
                }
            }
            
            // After clearing, GetLogoImage returns null for every id, and a later
            // PrepareLogoImages call would refetch the list but stop at the cancellation check.
            _logoImages.Clear();
        }
    }
}
