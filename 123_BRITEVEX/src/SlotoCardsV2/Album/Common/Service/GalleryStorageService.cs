/*
 * Fetches a brief album list from the collectibles storage service and turns it into an
 * AlbumCollection through IStorageAlbumsBuilder. The constructor builds the storage communicator
 * and the common/brief GET address once. Each GetAlbumCollection call then supplies fresh user and
 * session fields and sends the request through the conveyor.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Builders;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public class GalleryStorageService : IGalleryService
    {
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IStorageAlbumsBuilder _builder;
        private readonly RpcAddress _collectiblesStorageRpc;

        public GalleryStorageService(
            IGameSession gameSession, 
            IRequestConveyor requestConveyor,
            IStorageAlbumsBuilder builder,
            IServerCommunicatorBuilder serverCommunicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _builder = builder;

            // Same configuration key and communicator type as AlbumStorageService, so both are
            // built from the same settings.
            var serviceCommunicator = serverCommunicatorBuilder.Build(
                "stage_data:collectibles_storage_service_path",
                ServerCommunicatorType.CommonCollectibles);
            _collectiblesStorageRpc = new RpcAddress(serviceCommunicator, "common/brief", RequestPlacement.Path, HttpMethod.Get);
        }

        public async Task<AlbumCollection> GetAlbumCollection()
        {
            // The lambda reads session values when the conveyor invokes it, not when it is
            // created.
            var fieldGetter = new System.Func<object>(() =>
                new UniformRequest()
                    .WithUserIdUnderscore(_gameSession.UserId)
                    .WithSessionIdUnderscore(_gameSession.SessionId)
                    .Fields);
            
            var storageAlbumCollectionDto = 
                await _requestConveyor.MakeRequest<StorageAlbumCollectionDto>(_collectiblesStorageRpc, fieldGetter);
            // The builder result is returned as is; a failed request throws from the awaited call
            // before any building happens.
            return _builder.Build(storageAlbumCollectionDto);
        }
    }
}
