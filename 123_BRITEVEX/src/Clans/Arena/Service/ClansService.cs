/*
 * Client-side gateway for clan features: each public method wraps one clans API call in
 * Exec.AsyncBlock with ReturnOnRecoverableException, so a recoverable failure comes back as a
 * fallback value (null, a WithError sentinel or ExecutionResult.Error) that the method logs and
 * maps to an error model instead of throwing. The user's clan statuses are cached in
 * _cachedUserClanStatusesModel and loaded on demand through one shared refresh task, while clan
 * models are cached per clan id as tasks. Clan and clan-list results combine the API DTO with
 * logos from IClanLogoService and the join state taken from those statuses. When the cached
 * statuses or the model of the user's active clan change, or the user leaves a clan, a
 * ClanUserInfoUpdated event is published on the event bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Core.Utils;
using EventBus.Extensions;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.API.Model.Dto;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Interfaces.Api;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Interfaces.Model.Dto;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.Model.Dto;
using BRITEVEX.EventBusExtensions.Commands;
using EventBus;
using Monosyne;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.EventBusExtensions;
using XLog;

namespace BRITEVEX.Clans.Arena.Service
{
    public class ClansService : IClansUpdateService, IClansService, IClanStatusService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansService", null);

        private readonly IClansApi _clansApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IClansModelBuilder _modelBuilder;
        private readonly IClanLogoService _logoService;
        private readonly IClansDtoValidator _dtoValidator;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IEventBusPublisher _publisher;
        private readonly IClanConfig _clanConfig;

        /// <summary>
        /// Clan model tasks keyed by clan id, holding both running and finished fetches so callers
        /// can share one request; entries are only overwritten, never removed, and
        /// GetCachedClanModel bypasses only faulted ones.
        /// </summary>
        private readonly Dictionary<string, Task<ClanModel>> _cachedClanModelTasks = new Dictionary<string, Task<ClanModel>>();
        /// <summary>
        /// The most recent statuses refresh; GetUserClanStatuses awaits it instead of starting a
        /// second request while it is still running.
        /// </summary>
        private Task<ExecutionResult> _refreshUserClanStatusesTask;
        /// <summary>
        /// Empty marks statuses that are not loaded or were invalidated (at the start of every
        /// refresh and after leaving a clan); GetUserClanStatuses refetches while this holds Empty
        /// or WithError.
        /// </summary>
        private UserClanStatusesModel _cachedUserClanStatusesModel = UserClanStatusesModel.Empty;
        /// <summary>
        /// Last model seen for the user's active clan, compared in NotifyUpdatedClanModel so the
        /// update event fires only when that model actually changes.
        /// </summary>
        private ClanModel _cachedClanModel = ClanModel.Empty;

        public ClansService(
            IClansApi clansApi,
            IExecutionStrategies executionStrategies,
            IClansModelBuilder modelBuilder,
            IClanLogoService logoService,
            IClansDtoValidator dtoValidator,
            GenericCommandProxy commandProxy,
            IEventBusPublisher publisher,
            IClanConfig clanConfig)
        {
            _clansApi = clansApi;
            _executionStrategies = executionStrategies;
            _modelBuilder = modelBuilder;
            _logoService = logoService;
            _dtoValidator = dtoValidator;
            _commandProxy = commandProxy;
            _publisher = publisher;
            _clanConfig = clanConfig;
            Log.Info("ClansService was created.");
        }

        /// <summary>
        /// The task is stored before it is returned so that GetUserClanStatuses calls made during
        /// the refresh await this same request.
        /// </summary>
        public Task<ExecutionResult> RefreshUserClanStatuses()
        {
            _refreshUserClanStatusesTask = RefreshUserClanStatusesInternal();
            return _refreshUserClanStatusesTask;
        }

        private async Task<ExecutionResult> RefreshUserClanStatusesInternal()
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Clans: refresh userClanStatuses");

            // This runs synchronously before the first await, so from the moment the task exists
            // the cache reads Empty and readers wait for the refresh.
            _cachedUserClanStatusesModel = UserClanStatusesModel.Empty;

            var userClanStatusesDto = await Exec.AsyncBlock(() => _clansApi.GetUserClanStatuses())
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (UserClanStatusesDto)null))
                .Build();
            // Null is the fallback for a recoverable API failure; the cache is left Empty, so the
            // next GetUserClanStatuses call tries again.
            if (userClanStatusesDto == null)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "Clans: refresh userClanStatuses returned error");
                return ExecutionResult.Error;
            }

            var userClanStatusesModel = _modelBuilder.BuildUserClanStatusesModel(userClanStatusesDto);
            // The comparison is against the freshly reset Empty cache, so any result not equal to
            // Empty is stored and announced.
            NotifyUpdatedUserStatusModel(userClanStatusesModel);
            return ExecutionResult.Success;
        }

        public async Task<UserClanStatusesModel> GetUserClanStatuses()
        {
            if (_cachedUserClanStatusesModel == UserClanStatusesModel.Empty ||
                _cachedUserClanStatusesModel == UserClanStatusesModel.WithError)
            {
                // A running refresh is reused; a new one starts when none exists or the last one
                // has completed (successfully, with Error, faulted or cancelled), so an unusable
                // cache is always retried.
                if (_refreshUserClanStatusesTask == null || _refreshUserClanStatusesTask.IsCompleted)
                {
                    _refreshUserClanStatusesTask = RefreshUserClanStatuses();
                }

                // After a failed refresh the cache is still Empty, so callers receive Empty here
                // rather than WithError.
                await _refreshUserClanStatusesTask;
            }

            return _cachedUserClanStatusesModel;
        }

        public async Task<bool> IsCurrentUserInClan()
        {
            // With the feature disabled the answer is false without any request or cache access.
            if (!_clanConfig.IsFeatureClansEnabled)
            {
                Log.Info("IsCurrentUserInClan return false. Feature Clans(783) is disabled.");
                return false;
            }

            var userClanStatuses = await GetUserClanStatuses();
            return userClanStatuses.IsInClan();
        }

        public Task<ClanModel> CreateOrUpdateClan(ClanEditableModel model)
        {
            // CreateOrUpdateClanInternal runs up to its first await before the task is stored
            // under model.Id, letting GetCachedClanModel for that id share the pending result.
            var task = CreateOrUpdateClanInternal(model);
            _cachedClanModelTasks[model.Id] = task;
            return task;
        }

        private async Task<ClanModel> HandleClanCreateOrUpdateResult(ClanDto dto)
        {
            // ClanDto.WithError is the fallback that CreateClan and UpdateClan return on a
            // recoverable failure.
            if (dto == ClanDto.WithError)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "Clans: CreateOrUpdateClan request returned error");
                return ClanModel.WithError;
            }

            // The logo and the user's statuses are fetched concurrently; the statuses supply the
            // join state for this clan and decide whether the active-clan cache is updated.
            var logoModelTask = GetLogoModel(dto);
            var userClanStatusesTask = GetUserClanStatuses();
            await Task.WhenAll(logoModelTask, userClanStatusesTask);

            var joinClanState = userClanStatusesTask.Result.GetJoinClanState(dto.clanId);
            var clanModel = _modelBuilder.BuildClanModel(dto, logoModelTask.Result, joinClanState);
            NotifyUpdatedClanModel(clanModel, userClanStatusesTask.Result);
            return clanModel;
        }

        private async Task<ClanModel> CreateOrUpdateClanInternal(ClanEditableModel model)
        {
            // A null or empty Id means the clan does not exist yet, so it is created; any other Id
            // is updated.
            var clanDto = string.IsNullOrEmpty(model.Id)
                ? await CreateClan(model)
                : await UpdateClan(model);

            return await HandleClanCreateOrUpdateResult(clanDto);
        }

        private async Task<ClanDto> CreateClan(ClanEditableModel model)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Clans: Post 'Create clan' request");
            return await Exec.AsyncBlock(() => _clansApi.CreateClan(model))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, ClanDto.WithError))
                .Build();
        }

        private async Task<ClanDto> UpdateClan(ClanEditableModel model)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Clans: Put 'Update clan' request");
            var result = await Exec.AsyncBlock(() => _clansApi.UpdateClan(model))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, ClanDto.WithError))
                .Build();

            // A null result is not a failure here (failures give ClanDto.WithError), so the DTO is
            // built locally from the submitted model.
            if (result == null)
            {
                result = _modelBuilder.BuildClanModelDto(model);
            }

            return result;
        }

        private async Task<ClanLogo> GetLogoModel(ClanDto dto)
        {
            var logoModel = ClanLogo.Empty;
            // An invalid DTO skips the logo request and yields ClanLogo.Empty.
            if (_dtoValidator.IsValid(dto))
            {
                logoModel = await _logoService.GetLogoModel(dto.avatarId);
            }

            return logoModel;
        }

        public Task<ClanModel> GetCachedClanModel(string clanId)
        {
            // Any stored task that is not faulted is reused, including one still running, one that
            // was cancelled, or one that finished with ClanModel.WithError or ClanNotFound; only a
            // missing or faulted entry triggers a new request.
            if (_cachedClanModelTasks.TryGetValue(clanId, out Task<ClanModel> task) && !task.IsFaulted)
            {
                return task;
            }

            return GetClanModel(clanId);
        }

        /// <summary>
        /// Always issues a new request and overwrites the cache entry for clanId, so later
        /// GetCachedClanModel calls share this fetch.
        /// </summary>
        public Task<ClanModel> GetClanModel(string clanId)
        {
            var task = GetClanModelInternal(clanId);
            _cachedClanModelTasks[clanId] = task;
            return task;
        }

        private async Task<ClanModel> GetClanModelInternal(string clanId)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                "Clans: get 'user clan data' request");
            // The fallback wraps ClanDto.WithError so a recoverable failure can be told apart from
            // a response the server marks unsuccessful.
            var result = await Exec.AsyncBlock(() => _clansApi.GetClanInfo(clanId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new UniformResponse<ClanDto>(ClanDto.WithError)))
                .Build();
            if (result.Data == ClanDto.WithError)
            {
                Log.Warn("_clansApi.GetClanInfo(clanId) return error.");
                return ClanModel.WithError;
            }

            // A response that arrived but is not successful is reported as ClanNotFound rather
            // than as an error.
            if (!result.IsSuccessful)
            {
                return ClanModel.ClanNotFound;
            }

            var logoModelTask = GetLogoModel(result.Data);
            var userClanStatusesTask = GetUserClanStatuses();
            await Task.WhenAll(logoModelTask, userClanStatusesTask);

            var joinClanState = userClanStatusesTask.Result.GetJoinClanState(result.Data.clanId);
            var clanModel = _modelBuilder.BuildClanModel(result.Data, logoModelTask.Result, joinClanState);
            NotifyUpdatedClanModel(clanModel, userClanStatusesTask.Result);
            return clanModel;
        }

        private void NotifyUpdatedClanModel(ClanModel clanModel, UserClanStatusesModel userClanStatuses)
        {
            // Only a user in a clan has an active clan to track; for anyone else nothing is cached
            // or published.
            if (!userClanStatuses.IsInClan())
            {
                return;
            }

            var userActiveClan = userClanStatuses.GetActiveUserClan();
            // Models of other clans, such as one fetched by id from a list, are not cached here,
            // so loading them publishes nothing.
            if (!clanModel.Equals(_cachedClanModel) && clanModel.Id == userActiveClan.ClanId)
            {
                _cachedClanModel = clanModel;
                NotifyUpdatedClanUserInfo();
            }
        }

        private void NotifyUpdatedUserStatusModel(UserClanStatusesModel userClanStatusModel)
        {
            // The event fires only on a real change; an equal model leaves the cache and
            // subscribers untouched.
            if (!userClanStatusModel.Equals(_cachedUserClanStatusesModel))
            {
                _cachedUserClanStatusesModel = userClanStatusModel;
                NotifyUpdatedClanUserInfo();
            }
        }

        public async Task<ClanUserListModel> GetClanUserList(string clanId, Size avatarSize)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                "Clans: get ClanUserListDto data");
            var clanMembersDto = await Exec.AsyncBlock(() => _clansApi.GetClanUserList(clanId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (UserClanMembersDto)null))
                .Build();
            // Null means the request failed recoverably; a DTO without a members array is treated
            // the same way.
            if (clanMembersDto?.members == null)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "Clans: can not get ClanUserListDto data");
                return ClanUserListModel.WithError;
            }

            // A single member without userInfo makes the whole list an error rather than a partial
            // list.
            if (clanMembersDto.members.Any(user => user.userInfo == null))
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "clanMembersDto.members have member without name.");
                return ClanUserListModel.WithError;
            }

            var avatarInfoList = await GetUsersAvatarUrls(clanMembersDto.members);
            return _modelBuilder.BuildUserClanListModel(clanMembersDto.members, avatarInfoList);
        }

        private async Task<UserAvatarInfo[]> GetUsersAvatarUrls(ClanMemberInfoDto[] users)
        {
            // Members without userInfo are skipped because their avatar fields are read from it;
            // each parameter carries the user id, custom avatar image and photo URL.
            var getAvatarsParams = users
                .Where(user => user.userInfo != null)
                .Select(member => new UserAvatarGettingParam(member.userId, member.userInfo.avatarImageCustom,
                    member.userInfo.photoUrl))
                .ToArray();

            // Avatars come from the profile module through the generic command proxy rather than
            // the clans API, and the result is cast to UserAvatarInfoList.
            var response =
                (UserAvatarInfoList)await _commandProxy.Execute("BRITEVEX.Profile", "GetUsersAvatarList", getAvatarsParams);

            return response.UserProfiles;
        }

        public async Task<ClanListModel> GetClanInfoList(string[] ids)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Clans: get ClanDto[] data");
            var result = await Exec.AsyncBlock(() => _clansApi.GetClansInfoByIds(ids))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (ClanDto[])null))
                .Build();
            if (result == null)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "Clans: can not get ClanDto[] data");
                return ClanListModel.WithError;
            }

            // All logos are loaded as one list alongside the user's statuses, and both are handed
            // to the builder together with the clan DTOs.
            var logoModelsTask = _logoService.GetLogoModelList();
            var userClanStatusesTask = GetUserClanStatuses();
            await Task.WhenAll(logoModelsTask, userClanStatusesTask);
            // Statuses equal to WithError turn the whole list into an error, even though the clans
            // themselves loaded.
            if (!userClanStatusesTask.IsCompleted ||
                userClanStatusesTask.Result == UserClanStatusesModel.WithError)
            {
                return ClanListModel.WithError;
            }

            return _modelBuilder.BuildClanListModel(result, logoModelsTask.Result, userClanStatusesTask.Result);
        }

        public async Task<ExecutionResult> LeaveClan()
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Clans: leave clan request");
            // The lambda turns a completed request into Success; a recoverable exception becomes
            // Error through the strategy.
            var leaveStatus = await Exec.AsyncBlock(async () =>
                {
                    // wait execution of the request and return success
                    await _clansApi.LeaveClan();
                    return ExecutionResult.Success;
                })
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, ExecutionResult.Error))
                .Build();
            switch (leaveStatus)
            {
                case ExecutionResult.Success:
                    // Leaving invalidates the cached statuses so the next GetUserClanStatuses call
                    // refetches them, and subscribers are told at once; the cached active-clan
                    // model is kept.
                    _cachedUserClanStatusesModel = UserClanStatusesModel.Empty;
                    NotifyUpdatedClanUserInfo();
                    break;
                case ExecutionResult.Error:
                    Log.Error(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                        "Clans: Returned leave clan response with error");
                    break;
            }

            return leaveStatus;
        }

        private void NotifyUpdatedClanUserInfo()
        {
            // The event carries no payload, so subscribers must query this service for the new
            // state.
            _publisher.PublishSimple("BRITEVEX.Clan", "ClanUserInfoUpdated");
        }

        public async Task<JoinClanModel> JoinClan(string clanId)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                "Clans: join clan id = " + clanId + " request ");

            // On a recoverable failure the builder receives null and decides what a failed join
            // looks like; no cache is updated and no event is published here.
            var dto = await Exec.AsyncBlock(() => _clansApi.JoinClan(clanId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (UniformResponse<ClanResponseWithErrorCodeDto>)null))
                .Build();
            var joinClanModel = _modelBuilder.BuildJoinClanModel(dto);

            return joinClanModel;
        }

        public async Task<ExecutionResult> QuickJoin()
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                "Clans: Quick join clan request");
            // Same success-or-Error pattern as LeaveClan, but the cached statuses are left
            // untouched and no event is published.
            var leaveStatus = await Exec.AsyncBlock(async () =>
                {
                    // wait execution of the request and return success
                    await _clansApi.QuickJoin();
                    return ExecutionResult.Success;
                })
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, ExecutionResult.Error))
                .Build();
            if (leaveStatus == ExecutionResult.Error)
            {
                Log.Error(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                    "Clans: Returned Quick join clan response with error");
            }

            return leaveStatus;
        }

        public async Task<ExecutionResult> CancelJoiningClan(string clanId)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                "Clans: cancel joining clan id = " + clanId + " request ");
            // Errors are only logged; the result goes back to the caller and the cached statuses
            // are not invalidated.
            var joinStatus = await Exec.AsyncBlock(async () =>
                {
                    // wait execution of the request and return success
                    await _clansApi.CancelJoiningClan(clanId);
                    return ExecutionResult.Success;
                })
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, ExecutionResult.Error))
                .Build();
            if (joinStatus == ExecutionResult.Error)
            {
                Log.Error(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                    "Clans: Returned cancel joining clan response with error");
            }

            return joinStatus;
        }

        public async Task<ExecutionResult> KickOutMember(string memberId)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                "Clans: Requested admin kick out member id " + memberId);
            // Neither the clan model cache nor the cached statuses are changed by a kick.
            var kickOutMemberStatus = await Exec.AsyncBlock(async () =>
                {
                    // wait execution of the request and return success
                    await _clansApi.KickOutMember(memberId);
                    return ExecutionResult.Success;
                })
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, ExecutionResult.Error))
                .Build();
            if (kickOutMemberStatus == ExecutionResult.Error)
            {
                Log.Error(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                    "Clans: Returned admin kick out member response with error");
            }

            return kickOutMemberStatus;
        }

        /// <summary>
        /// offset defaults to 1 and is passed to the API unchanged.
        /// </summary>
        public async Task<FoundClansDto> FindClansIds(string phrase, int offset = 1)
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api,
                "Clans: get ClanIds data from matching service");
            var foundClansIdsDto = await Exec.AsyncBlock(() => _clansApi.FindClansIds(phrase, offset))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, FoundClansDto.WithError))
                .Build();

            // FoundClansDto.WithError is returned to the caller after logging, so callers must
            // compare against it instead of expecting an exception.
            if (foundClansIdsDto == FoundClansDto.WithError)
            {
                Log.Error(LogCategory.Api | LogCategory.Feature, "Clans: Get ClanIds data from matching service failed.");
            }

            return foundClansIdsDto;
        }
    }
}
