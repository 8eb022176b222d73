/*
 * Talks to the user profile HTTPS service for the current game session. It reads one profile or a
 * list of short profiles, and writes the name, avatar image or character id with PUT requests.
 * Each request carries the session token header and builds its payload in a local function handed
 * to the request conveyor. List reads and character saves use execution strategies to turn
 * failures into sentinel results, ShortProfileInfoList.WithError and CharacterModel.Empty.
 * GetProfile and the name and avatar saves use no such strategy. Responses are mapped from DTOs
 * into ProfileInfo, ShortProfileInfo or CharacterModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using Linq.Extras;
using Newtonsoft.Json;
using SF.Common;
using SF.Common.Dto;
using SF.Common.Utils;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Common.Model;
using BRITEVEX.Profile.Common.Service.Dto;
using BRITEVEX.Contracts.Api;
using XLog;
using Observable = SF.Common.Observable;

namespace BRITEVEX.Profile.Common.Service
{
    public class ProfileService : IProfileService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ProfileService");

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _serverCommunicator;

        public ProfileService(IRequestConveyor requestConveyor, IGameSession gameSession,
            IExecutionStrategies executionStrategies, IServerCommunicatorBuilder communicatorBuilder)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _executionStrategies = executionStrategies;
            // The communicator is built once per service instance and reused by every request.
            _serverCommunicator = communicatorBuilder.Build("stage_data:user_profile_service_path", ServerCommunicatorType.Https);
        }

        public async Task<UserProfileStatus> GetUserProfileStatus()
        {
            // The status comes from a short-profile lookup of only the session's own id. For
            // session id "42", a response holding userId 42 gives HasProfile, because the long is
            // compared as the string "42". An empty response gives HasNoProfile, and a failed
            // lookup gives Error.
            var users = await GetShortProfileList(new[] {_gameSession.UserId});
            if (users == ShortProfileInfoList.WithError)
            {
                return UserProfileStatus.Error;
            }

            var hasAvatar = users.ShortProfiles.FirstOrDefault(profile => profile.UserId.ToString() == _gameSession.UserId) != null;
            return hasAvatar ? UserProfileStatus.HasProfile : UserProfileStatus.HasNoProfile;
        }

        public async Task<ShortProfileInfoList> GetShortProfileList(string[] ids)
        {
            // Recoverable exceptions become a null array, which CreateShortProfileInfoList logs
            // and maps to WithError.
            var requestProfiles = await Exec.AsyncBlock(() => GetShortProfileListDto(ids))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (ProfileInfoDto[])null))
                .Build();

            return CreateShortProfileInfoList(requestProfiles);
        }

        private Task<ProfileInfoDto[]> GetShortProfileListDto(string[] ids)
        {
            var rpc = new RpcAddress(_serverCommunicator, "public/profiles", RequestPlacement.Url, HttpMethod.Get, GetHeaders());
            // Ids travel in the URL as one comma-separated field, so ["1","2"] becomes "1,2", and
            // null ids leave the field null. The requested fields are exactly those that
            // ProfileInfoDto holds.
            object Request() => new SF.Common.Dal.Model.UniformRequest.UniformRequest()
                .WithField("ids", ids != null ? string.Join(",", ids) : null)
                .WithField("fields", string.Join(",", new[] {"userName", "userId", "avatarImageCustom"}))
                .Fields;

            var requestParams = new RequestExecutionParams(avoidRedirectToLoginPage: false);

            return _requestConveyor.MakeRequest<ProfileInfoDto[]>(rpc, Request, requestParams,
                contentType: "application/x-www-form-urlencoded");
        }

        public Task<ProfileInfo> GetProfile()
        {
            var rpc = new RpcAddress(_serverCommunicator, "v2/public/profile", RequestPlacement.Url, HttpMethod.Get, GetHeaders());
            object Request() =>
                new SF.Common.Dal.Model.UniformRequest.UniformRequest()
                .WithField("fields", string.Join(",", new[] {"userName", "userId", "avatarImageCustom"}))
                .Fields;

            var requestParams = new RequestExecutionParams(avoidRedirectToLoginPage: false);

            // No execution strategy wraps this request, so its failures are not turned into a
            // sentinel value here.
            return Observable.FromAsync(() => _requestConveyor.MakeRequest<ProfileInfoDto>(rpc, Request, requestParams, contentType: "application/x-www-form-urlencoded"))
                .Then(CreateProfileInfo);
        }

        public Task<ProfileInfo> SaveProfile(string name, string avatar, string source = "")
        {
            // Only the keys in entity are sent. SaveProfile("Ann", "a1") sends both name and
            // avatar, while the single-field overloads send just one key.
            object Request() => new PutProfileInfoDto
            {
                source = source,
                entity = new Dictionary<string, string> {
                    { "userName", name },
                    { "avatarImageCustom", avatar },
                }
            };

            return SaveProfile(Request);
        }

        public Task<ProfileInfo> SaveUserName(string name, string source = "")
        {
            object Request() => new PutProfileInfoDto
            {
                source = source,
                entity = new Dictionary<string, string> {
                    { "userName", name }
                }
            };
            return SaveProfile(Request);
        }

        public Task<ProfileInfo> SaveAvatarImage(string avatarImage, string source = "")
        {
            object Request() => new PutProfileInfoDto
            {
                source = source,
                entity = new Dictionary<string, string> {
                    { "avatarImageCustom", avatarImage }
                }
            };

            return SaveProfile(Request);
        }

        /// <summary>
        /// Shared PUT path for the name and avatar saves. The request object is serialized to JSON
        /// in the body, and the returned ProfileInfoDto is mapped to ProfileInfo.
        /// </summary>
        private Task<ProfileInfo> SaveProfile(System.Func<object> request)
        {
            var rpc = new RpcAddress(_serverCommunicator, "v2/public/profile", RequestPlacement.Body, HttpMethod.Put, GetHeaders());

            return _requestConveyor
                .MakeRequest<ProfileInfoDto>(rpc, request, new RequestExecutionParams(avoidRedirectToLoginPage: false),
                    createQuery: JsonConvert.SerializeObject, contentType: "application/json")
                .Then(CreateProfileInfo);
        }

        public async Task<CharacterModel> SaveCharacterId(string characterId, string source = "")
        {
            // Both API response exceptions and recoverable exceptions yield a null DTO instead of
            // failing the task.
            var userProfileDto = await Exec.AsyncBlock(() => SaveCharacterIdOnServer(characterId, source))
                .With(func => _executionStrategies.ReturnOnException<ApiResponseException, UserProfileDto>(func, null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (UserProfileDto)null))
                .Build();

            // A null DTO, or one missing either id, becomes CharacterModel.Empty. CharacterCommand
            // returns the same value when the feature is off.
            if (userProfileDto == null || userProfileDto.userId.IsNullOrEmpty() || userProfileDto.characterId.IsNullOrEmpty())
            {
                return CharacterModel.Empty;
            }

            return new CharacterModel(userProfileDto.userId, userProfileDto.characterId);
        }

        private Task<UserProfileDto> SaveCharacterIdOnServer(string characterId, string source = "")
        {
            var rpc = new RpcAddress(_serverCommunicator, "v2/public/profile", RequestPlacement.Body, HttpMethod.Put, GetHeaders());
            object Request() => new PutProfileInfoDto
            {
                source = source,
                entity = new Dictionary<string, string> {
                    { "characterId", characterId }
                }
            };
            return _requestConveyor
                .MakeRequest<UserProfileDto>(rpc, Request, new RequestExecutionParams(avoidRedirectToLoginPage: false),
                        createQuery: JsonConvert.SerializeObject, contentType: "application/json");
        }
        private ProfileInfo CreateProfileInfo(ProfileInfoDto dto)
        {
            return new ProfileInfo(dto.userName, dto.avatarImageCustom);
        }

        private ShortProfileInfo CreateShortProfileInfo(ProfileInfoDto dto)
        {
            // Null array entries become ShortProfileInfo.Empty instead of being dropped, so the
            // list keeps the response's length and order.
            return dto != null ? new ShortProfileInfo(dto.userId, dto.userName, dto.avatarImageCustom) : ShortProfileInfo.Empty;
        }

        private ShortProfileInfoList CreateShortProfileInfoList(ProfileInfoDto[] dto)
        {
            // A null array, such as the one the recoverable-exception strategy produces, is logged
            // and reported as WithError.
            if (dto == null)
            {
                Log.Error("Profile: GetShortProfileInfoList, response == null");
                return ShortProfileInfoList.WithError;
            }

            var shortProfiles = new ShortProfileInfo[dto.Length];
            for (var i = 0; i < dto.Length; i++)
                shortProfiles[i] = CreateShortProfileInfo(dto[i]);
        
            return new ShortProfileInfoList(shortProfiles);
        }

        private Dictionary<string, string> GetHeaders()
        {
            // The token is read from the session on every call, so each request uses the session's
            // current token rather than one captured at construction.
            var result = new Dictionary<string, string>(1);
            result.Add("SessionToken", _gameSession.SessionToken);
            return result;
        }
    }
}
