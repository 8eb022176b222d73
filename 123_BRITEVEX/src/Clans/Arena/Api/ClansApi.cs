/*
 * Wraps the clan service HTTP endpoints. Each method builds an RpcAddress from a path and an HTTP
 * method, then hands it and a request factory to the shared request conveyor, which sends it and
 * returns the parsed reply. Most calls go through a versioned communicator that the constructor
 * builds once from a stage data key. GetCompactClanInfo uses ServerCommunicator.Clans and
 * FindClansIds uses ServerCommunicator.ClansMatching. Leave, cancel, kick and quick join are
 * commands with no data and share one POST helper, while JoinClan reads error codes from
 * non-success replies through MakeRequestWithErrorCode.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Model.Dto;
using BRITEVEX.Contracts.Api;

namespace BRITEVEX.Clans.Arena.Api
{
    internal class ClansApi : IClansApi
    {
        /// <summary>
        /// Used only by GetCompactClanInfo on the Clans communicator; every other clan path starts
        /// from ClanRpcMethodV2.
        /// </summary>
        private const string ClanRpcMethod = "clan";
        private const string ClanRpcMethodV2 = "public/v2/clans";
        /// <summary>
        /// GetClanInfo passes this code to MakeRequestSafe as its only expected error code.
        /// </summary>
        private const long ClanNotExistErrorCode = 270001;

        /// <summary>
        /// Built once in the constructor from the v2 clans service path key; every call except
        /// GetCompactClanInfo and FindClansIds is addressed through it.
        /// </summary>
        private readonly IServerCommunicator _serverCommunicatorV2;
        private readonly IRequestConveyor _requestConveyor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClansApi"/> class.
        /// </summary>
        /// <param name="requestConveyor">Request conveyor.</param>
        /// <param name="builder"><see cref="IServerCommunicatorBuilder"/>.</param>
        public ClansApi(
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder builder)
        {
            _requestConveyor = requestConveyor;
            _serverCommunicatorV2 = builder.Build(
                "stage_data:clans_service_path_v2",
                ServerCommunicatorType.Versioned);
        }

        /// <inheritdoc/>
        public Task LeaveClan()
        {
            const string rpcMethod = ClanRpcMethodV2 + "/my/leave";
            return MakeClanServiceSimpleRequest(rpcMethod);
        }

        /// <inheritdoc/>
        public Task CancelJoiningClan(string clanId)
        {
            // For clanId "abc" the path is public/v2/clans/abc/request/cancel.
            var rpcMethod = $"{ClanRpcMethodV2}/{clanId}/request/cancel";
            return MakeClanServiceSimpleRequest(rpcMethod);
        }

        /// <inheritdoc />
        public Task KickOutMember(string memberId)
        {
            // For memberId "42" the path is public/v2/clans/my/members/42/kick.
            var rpcMethod = $"{ClanRpcMethodV2}/my/members/{memberId}/kick";
            return MakeClanServiceSimpleRequest(rpcMethod);
        }

        /// <inheritdoc/>
        public Task QuickJoin()
        {
            const string rpcMethod = ClanRpcMethodV2 + "/quick-join";
            return MakeClanServiceSimpleRequest(rpcMethod);
        }

        /// <inheritdoc />
        public Task<UserClanStatusesDto> GetUserClanStatuses()
        {
            // This path is on the users resource rather than under ClanRpcMethodV2, yet it still
            // uses the versioned communicator. No HTTP method is given, so the RpcAddress default
            // applies.
            const string rpcMethod = "public/v2/users/me/clans";
            var rpcAddress = new RpcAddress(_serverCommunicatorV2, rpcMethod)
                .WithNoCache();

            return _requestConveyor.MakeRequest<UserClanStatusesDto>(
                rpcAddress,
                () => new UniformRequest());
        }

        /// <inheritdoc />
        public Task<ClanDto> CreateClan(ClanEditableModel clanCreatingModel)
        {
            // Body placement with POST, together with the JSON serializer and content type passed
            // below, sends the CreatingClanRequest as a JSON body.
            var rpcAddress = new RpcAddress(
                    _serverCommunicatorV2,
                    ClanRpcMethodV2,
                    placement: RequestPlacement.Body,
                    httpMethod: HttpMethod.Post)
                .WithNoCache();

            // The tier enum is cast to its integer value, and the clan type is sent as its enum
            // name in upper case, so a member named Open would be sent as "OPEN".
            return _requestConveyor.MakeRequest<ClanDto>(
                rpcAddress,
                () => new CreatingClanRequest
                {
                    name = clanCreatingModel.Name,
                    description = clanCreatingModel.Description,
                    joinRestrictions = new ClanJoinRestrictionsDto
                    {
                        minTierToJoin = (int) clanCreatingModel.MinTierToJoin
                    },
                    avatarId = clanCreatingModel.AvatarId,
                    type = clanCreatingModel.Type.ToString().ToUpper()
                },
                new RequestExecutionParams(true),
                JsonConvert.SerializeObject,
                "application/json");
        }

        /// <summary>
        /// Sends the same body shape as CreateClan, but with PUT to public/v2/clans/{Id}. It never
        /// sets name, and the address is also marked to expect null data.
        /// </summary>
        public Task<ClanDto> UpdateClan(ClanEditableModel clanCreatingModel)
        {
            var rpcAddress = new RpcAddress(
                    _serverCommunicatorV2,
                    $"{ClanRpcMethodV2}/{clanCreatingModel.Id}",
                    placement: RequestPlacement.Body,
                    httpMethod: HttpMethod.Put)
                .WithExpectNullData()
                .WithNoCache();

            return _requestConveyor.MakeRequest<ClanDto>(
                rpcAddress,
                () => new CreatingClanRequest
                {
                    description = clanCreatingModel.Description,
                    joinRestrictions = new ClanJoinRestrictionsDto
                    {
                        minTierToJoin = (int) clanCreatingModel.MinTierToJoin
                    },
                    avatarId = clanCreatingModel.AvatarId,
                    type = clanCreatingModel.Type.ToString().ToUpper()
                },
                new RequestExecutionParams(true),
                JsonConvert.SerializeObject,
                "application/json");
        }

        /// <inheritdoc />
        public Task<UniformResponse<ClanDto>> GetClanInfo(string clanId)
        {
            // Returns the whole UniformResponse wrapper instead of unwrapping the data. Callers
            // must check that response for the ClanNotExistErrorCode case.
            var rpcAddress = new RpcAddress(_serverCommunicatorV2, $"{ClanRpcMethodV2}/{clanId}")
                                 .WithNoCache();

            var result = _requestConveyor.MakeRequestSafe<ClanDto>(
                rpcAddress,
                () => new UniformRequest(),
                new RequestExecutionParams(true),
                new[] { ClanNotExistErrorCode });

            return result;
        }

        /// <inheritdoc />
        public Task<UserClanMembersDto> GetClanUserList(string clanId)
        {
            // Unlike most calls in this class, this address has no WithNoCache; the same holds for
            // GetCompactClanInfo.
            var rpcAddress = new RpcAddress(_serverCommunicatorV2, $"{ClanRpcMethodV2}/{clanId}/members");
            return _requestConveyor.MakeRequest<UserClanMembersDto>(
                rpcAddress,
                () => new UniformRequest());
        }

        /// <inheritdoc />
        public Task<CompactClanDto> GetCompactClanInfo()
        {
            var rpcAddress = new RpcAddress(ServerCommunicator.Clans, ClanRpcMethod);
            return _requestConveyor.MakeRequest<CompactClanDto>(
                rpcAddress,
                () => new UniformRequest());
        }

        /// <inheritdoc />
        public async Task<ClanDto[]> GetClansInfoByIds(string[] ids)
        {
            // The ids go out as one comma-joined field, so ["a","b"] becomes ids=a,b, and a null
            // array sends a null field value. Only the clans array of the reply is returned.
            var rpcAddress = new RpcAddress(_serverCommunicatorV2, ClanRpcMethodV2).WithNoCache();
            var result = await _requestConveyor.MakeRequest<ClansInfoDto>(
                rpcAddress,
                () => new UniformRequest()
                          .WithField("ids", ids != null ? string.Join(",", ids) : null)
                          .Fields);

            return result.clans;
        }

        /// <inheritdoc />
        public async Task<UniformResponse<ClanResponseWithErrorCodeDto>> JoinClan(string clanId)
        {
            // The address accepts non-success status codes, so MakeRequestWithErrorCode can read
            // the error body of a failed join.
            var joinAddress = new RpcAddress(
                    _serverCommunicatorV2,
                    $"{ClanRpcMethodV2}/{clanId}/join",
                    httpMethod: HttpMethod.Post)
                .WithExpectNonSuccessStatusCode()
                .WithExpectNullData()
                .WithNoCache();
            var result = await MakeRequestWithErrorCode(joinAddress);
            return result;
        }

        /// <inheritdoc />
        public async Task<UniformResponse<ClanResponseWithErrorCodeDto>> MakeRequestWithErrorCode(RpcAddress rpc)
        {
            // A raw request keeps the HTTP response next to the parsed result, so the status code
            // can be checked below.
            var apiResponse = await _requestConveyor.MakeRawRequest<ClanResponseWithErrorCodeDto>(
                rpc,
                () => new UniformRequest(),
                new RequestExecutionParams(false, true),
                true,
                JsonConvert.SerializeObject,
                "application/json",
                false);

            // Any status other than 204 No Content is treated as an error, 200 included. The
            // body's code string goes through long.Parse, which throws on a null or non-numeric
            // code. The message is then joined with the incident id, so message "Full" and
            // incidentId "x1" give "Full. IncidentId = 'x1'". A missing message or id becomes an
            // empty string.
            if (apiResponse.HttpResponse.StatusCode != System.Net.HttpStatusCode.NoContent)
            {
                var errorData = apiResponse.GetResultSafe().Data;
                var code = long.Parse(errorData.code);
                var message = errorData.message ?? string.Empty;
                var uniqueId = errorData.incidentId ?? string.Empty;
                return new UniformResponse<ClanResponseWithErrorCodeDto>(
                    errorData,
                    code,
                    message + ". IncidentId = '" + uniqueId + "'");
            }

            // A 204 reply is reported as a response wrapping a new, empty
            // ClanResponseWithErrorCodeDto.
            return new UniformResponse<ClanResponseWithErrorCodeDto>(new ClanResponseWithErrorCodeDto());
        }

        /// <inheritdoc />
        public Task<FoundClansDto> FindClansIds(string phrase, int offset)
        {
            // Example: offset 20 with the phrase "red fox" gives
            // clans/?offset=20&search=red%20fox.
            var searchPerform = $"clans/?offset={offset}";
            // The search phrase is added to the query escaped, and an empty phrase lists clans
            // from the offset only.
            var rpcMethodName = string.IsNullOrEmpty(phrase) ? searchPerform : $"{searchPerform}&search={System.Uri.EscapeDataString(phrase)}";

            // Search goes to the ClansMatching communicator, not the versioned clans service.
            var rpcAddress = new RpcAddress(ServerCommunicator.ClansMatching, rpcMethodName)
                                 .WithNoCache();
            return _requestConveyor.MakeRequest<FoundClansDto>(
                rpcAddress,
                () => new UniformRequest());
        }

        /// <summary>
        /// Shared by LeaveClan, CancelJoiningClan, KickOutMember and QuickJoin. It POSTs an empty
        /// uniform request to the given path, expects no data back and disables caching.
        /// </summary>
        private Task MakeClanServiceSimpleRequest(string rpcMethod)
        {
            var rpcAddress = new RpcAddress(_serverCommunicatorV2, rpcMethod, httpMethod: HttpMethod.Post)
                .WithExpectNullData()
                .WithNoCache();
            return _requestConveyor.MakeRequest<object>(rpcAddress, () => new UniformRequest());
        }
    }
}
