/*
 * Answers album requests by reading per-album card state from the collectibles storage service,
 * while config and reward requests pass straight to the injected AlbumService. GetAlbumState
 * fetches the album through MakeAlbumStageRequest. It then picks one iteration's state, or lets
 * the aggregator merge several, and wraps the chosen sets in an AlbumStateDto. The storage
 * communicator is built once in the constructor and reused by every request.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Monosyne.Ext;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    /// <summary>
    /// Получает состояние альбомов с сервиса хранения,
    /// Конфиги и награды альбомов получает из AlbumService.
    /// </summary>
    public class AlbumStorageService : IAlbumService
    {
        private readonly AlbumService _albumService;

        private readonly IGameSession _gameSession;

        private readonly IRequestConveyor _requestConveyor;

        private readonly IServerCommunicator _serviceCommunicator;

        private readonly IAlbumStorageStateAggregator _albumStorageStateAggregator;

        public AlbumStorageService(
            IGameSession gameSession,
            IRequestConveyor requestConveyor,
            AlbumService albumService,
            IServerCommunicatorBuilder serverCommunicatorBuilder,
            IAlbumStorageStateAggregator albumStorageStateAggregator)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _albumService = albumService;
            _albumStorageStateAggregator = albumStorageStateAggregator;

            // Built from the storage path configuration key and the common collectibles
            // communicator type, the same pair GalleryStorageService uses.
            _serviceCommunicator = serverCommunicatorBuilder.Build(
                "stage_data:collectibles_storage_service_path",
                ServerCommunicatorType.CommonCollectibles);
        }

        public Task<AlbumConfigDto> GetAlbumConfig(int albumId)
        {
            return _albumService.GetAlbumConfig(albumId);
        }

        public Task<AlbumRewardDto> GetAlbumReward(int albumId)
        {
            return _albumService.GetAlbumReward(albumId);
        }

        public async Task<AlbumStateDto> GetAlbumState(int albumId, int iteration, bool mergeIterations = false)
        {
            var response = await MakeAlbumStageRequest(albumId);

            // No album data yields null rather than an empty state, so callers must check for
            // null.
            if (response.albums.IsNullOrEmpty())
            {
                return null;
            }

            StorageAlbumIterationStateDto iterationState = null;

            // A single stored iteration is returned no matter which iteration was asked for or
            // whether merging was requested.
            if (response.albums.Length == 1)
            {
                iterationState = response.albums.FirstOrDefault();
            }
            else if (mergeIterations)
            {
                // Merges iterations 0 through the requested one inclusive, so iteration 2 gives
                // [0, 1, 2]. Numbers absent from the response contribute nothing.
                var iterationsToMerge = Enumerable.Range(0, iteration + 1).ToArray();
                iterationState = _albumStorageStateAggregator.AggregateIterations(response, iterationsToMerge);
            }
            else
            {
                // Exact match only; when no stored iteration matches, the method returns null.
                iterationState = response.albums?.FirstOrDefault(i => i.iteration == iteration);
            }

            // The result's Id is the requested album id, not the response's id field.
            return iterationState != null
                ? new AlbumStateDto
                {
                    Id = albumId, Sets = iterationState.sets
                }
                : null;
        }

        private async Task<StorageAlbumStateDto> MakeAlbumStageRequest(int albumId)
        {
            // User and session ids are read when the delegate is invoked, so the request carries
            // the session values current at that moment.
            Func<object> fieldGetter = () =>
                new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .Fields;

            var servicePath = $"album/{albumId}";
            var rpc = new RpcAddress(_serviceCommunicator, servicePath, RequestPlacement.Path, HttpMethod.Get);

            return await _requestConveyor.MakeRequest<StorageAlbumStateDto>(rpc, fieldGetter);
        }
    }
}
