/*
 * Fetches the album collection from the gallery API and turns the returned DTO into a model
 * through AlbumCollectionBuilder. Both methods share one stored request task. GetAlbumCollection
 * starts a fresh request on every call and stores it. GetAlbumCollectionWithCacheSafe reuses the
 * stored task unless there is none or it faulted, and runs the await through an execution strategy
 * that is given an empty DTO as its fallback.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.SlotoCards.API.Gallery;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCards.MainGallery.Model;
using SF.Common;

#pragma warning disable 618

namespace BRITEVEX.SlotoCards.MainGallery.Service
{
    [Obsolete("Do not use this interface in new code. It works incorrect with album re-completion etc.")]
    public class GalleryService : IGalleryService
    {
        private readonly IGalleryApi _api;
        private readonly AlbumCollectionBuilder _albumCollectionBuilder;
        /// <summary>
        /// The last request task, shared by both methods; it stays null until one of them is
        /// called.
        /// </summary>
        private Task<AlbumCollectionDto> _cachedDtoTask = null;
        private readonly IExecutionStrategies _executionStrategies;

        public GalleryService(IGalleryApi api, AlbumCollectionBuilder albumCollectionBuilder, IExecutionStrategies executionStrategies)
        {
            _api = api;
            _albumCollectionBuilder = albumCollectionBuilder;
            _executionStrategies = executionStrategies;
        }

        public async Task<AlbumCollectionModel> GetAlbumCollection()
        {
            // Storing the task lets a later cache-safe call reuse this response instead of calling
            // the API again.
            _cachedDtoTask = _api.GetAlbumCollection();
            var dto = await _cachedDtoTask;
            return _albumCollectionBuilder.Build(dto);
        }

        public async Task<AlbumCollectionModel> GetAlbumCollectionWithCacheSafe()
        {
            // Only a faulted task is replaced, so one failure is retried next time; a task still
            // running is awaited as is.
            if (_cachedDtoTask == null || _cachedDtoTask.IsFaulted)
            {
                _cachedDtoTask = _api.GetAlbumCollection();
            }

            // A new empty AlbumCollectionDto is passed as the strategy's fallback value for
            // recoverable exceptions.
            AlbumCollectionDto dto = await Exec.AsyncBlock(() => _cachedDtoTask)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new AlbumCollectionDto()))
                .Build();
            
            return _albumCollectionBuilder.Build(dto);
        }
    }
}
