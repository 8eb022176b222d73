/*
 * Client for the player-profile service, with two GET endpoints on one communicator: "info" for
 * the profile configuration and "details" for one page's data. Both send the session and user id
 * from the game session, with parameters placed in the URI. For details, the subFeature parameter
 * comes first from the sub-feature facade registered for the page. It falls back to a fixed
 * page-name map. If neither yields a name, no request is sent.
 */
using System.Collections.Generic;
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
using BRITEVEX.PlayerProfile.Api.Dto;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon;
using XLog;

namespace BRITEVEX.PlayerProfile.Api
{
    public class PlayerProfileApi : IPlayerProfileApi
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PlayerProfileApi");
        private readonly RpcAddress _getProfileConfig;
        private readonly RpcAddress _getProfileDetailConfig;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly ISubFeatureFacade[] _subFeatureFacades;
        /// <summary>
        /// Fallback subFeature names, used only when no facade supplies a non-blank name for the
        /// page type.
        /// </summary>
        private readonly Dictionary<PlayerProfilePageType, string> _pageDetailsMap =
            new Dictionary<PlayerProfilePageType, string>
            {
                {PlayerProfilePageType.Stash, "stash"},
                {PlayerProfilePageType.Inbox, "inbox"},
                {PlayerProfilePageType.Trophies, "trophies"}
            };

        public PlayerProfileApi(IGameSession gameSession ,
                                IRequestConveyor requestConveyor,
                                IServerCommunicatorBuilder builder,
                                ISubFeatureFacade[] subFeatureFacades
                               )
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _subFeatureFacades = subFeatureFacades;

            // Both RPC addresses share this communicator, so they resolve against the same
            // configured service path.
            IServerCommunicator communicator = builder.Build("stage_data:player_profile_service_path", ServerCommunicatorType.PublicService);
            _getProfileConfig = new RpcAddress(communicator, "info", RequestPlacement.Uri, Core.Http.HttpMethod.GET);
            _getProfileDetailConfig = new RpcAddress(communicator, "details", RequestPlacement.Uri, Core.Http.HttpMethod.GET);
        }

        public async Task<PlayerProfileDto> GetProfileConfig()
        {
            return await _requestConveyor.MakeRequest<PlayerProfileDto>(
                _getProfileConfig,
                () => new UniformRequest()
                   .WithSessionIdCamelCase(_gameSession.SessionId)
                   .WithUserIdCamelCase(_gameSession.UserId),
                new RequestExecutionParams(true));
        }

        public Task<PlayerProfileDetailsResponseDto> GetProfileDetails(PlayerProfilePageType pageType)
        {
            var pageParameter = string.Empty;
            // If several facades share a page type, the first one in array order wins.
            var subFeatureFacade = _subFeatureFacades.FirstOrDefault(sf => sf.PageType == pageType);
            if(subFeatureFacade != null)
            {
                pageParameter = subFeatureFacade.SubFeatureName;
            }

            // The map is consulted only when the facade name is null, empty or whitespace.
            // Example: Inbox with no facade gives "inbox". A facade naming "  " also falls back to
            // the map. TryGetValue overwrites pageParameter, so a failed lookup leaves it null.
            if (string.IsNullOrWhiteSpace(pageParameter) && !_pageDetailsMap.TryGetValue(pageType, out pageParameter))
            {
                Log.Error($"We don't have a page parameter for {pageType} page.");
                // This returns a null Task, not a task that completes with null, so callers must
                // check before awaiting.
                return null;
            }

            // The Task is returned without awaiting, so request failures surface in the caller's
            // await.
            return _requestConveyor.MakeRequest<PlayerProfileDetailsResponseDto>(
                _getProfileDetailConfig,
                () => new UniformRequest()
                   .WithField("subFeature", pageParameter)
                   .WithSessionIdCamelCase(_gameSession.SessionId)
                   .WithUserIdCamelCase(_gameSession.UserId),
                new RequestExecutionParams(true));
        }
    }
}
