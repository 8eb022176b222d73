// Generated file - do not change!
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API.Dto;
using BRITEVEX.DynamicAssets.API.Dto.Rpc;
using SF.Common.Model;
using SF.Common.Utils;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Dal.Extensions;
using SF.Common.Dal.Communicators;

namespace BRITEVEX.DynamicAssets.API
{
    /// <summary>
    /// Client for the assets endpoint that sends a form-encoded POST request carrying the user and
    /// session ids and returns the decoded asset packs.
    /// </summary>
    public class DynamicAssetsApi: IDynamicAssetsApi
    {
        private readonly IRequestConveyor     _requestConveyor;
        private readonly Contracts.Session.IGameSession         _gameSession;
        private readonly Contracts.Settings.IGlobalAppParams    _globalAppParams;
        
        public DynamicAssetsApi(
            IRequestConveyor      requestConveyor,
            Contracts.Session.IGameSession          gameSession,
            Contracts.Settings.IGlobalAppParams     globalAppParams)
        {
            _requestConveyor    = requestConveyor;
            _gameSession        = gameSession;
            _globalAppParams    = globalAppParams;
        }
        
        
        /// <summary>
        /// Each argument becomes one request field. For example, assetIds {"a","b"} is sent as
        /// "a,b", and null assetIds sends a null field. The platform is sent as its integer value,
        /// and the language comes from the app parameters.
        /// </summary>
        public Task<AssetPackDto[]> GetAssets(string[] assetIds, int resolution, float aspectRatio, ServerPlatformType platform, string applicationVersion)
        {
            // The request body is built inside a factory, so the session ids and language are read
            // when the conveyor invokes it, not when GetAssets is called.
            UniformRequest RequestDataFactory()
            { 
                return new UniformRequest()
                       .WithUserIdCamelCase(_gameSession.UserId)
                       .WithSessionIdCamelCase(_gameSession.SessionId)
                                   .WithField("assetIds", assetIds != null ? string.Join(",",assetIds): null)
            .WithField("resolution", resolution)
            .WithField("aspectRatio", aspectRatio.ConvertToString())
            .WithField("platformId", (int)platform)
            .WithField("applicationVersion", applicationVersion)
            .WithField("language", _globalAppParams.MainLanguage)
            ;
            }
            
            // The body is sent as application/x-www-form-urlencoded, matching the flat fields
            // built above.
            return _requestConveyor.MakeRequest<AssetPackDto[]>(AssetsRpc, RequestDataFactory, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }
        
        /// <summary>
        /// The endpoint "assets" on the Assets communicator uses POST with the address placed in
        /// the URL.
        /// </summary>
        private static readonly RpcAddress AssetsRpc = new RpcAddress(ServerCommunicator.Assets, "assets", RequestPlacement.Url, HttpMethod.Post);
    }
}
