/*
 * Holds the current user's level model and raises ProgressChanged each time it is replaced.
 * InitUserInfo fills it, Refresh reloads it, "xp-update" messages update it and DoLevelUp replaces
 * it. Refresh and message updates keep the old model when the new one is Empty. Message updates
 * reuse the current NextLevelReward text. DoLevelUp calls the server only at 100 percent and falls
 * back to fetching level info if the call fails recoverably. It returns rewards only when the
 * level rose.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using EventBus.Dto;
using Messaging;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Messaging;
using BRITEVEX.UserInfo.Api;
using BRITEVEX.UserInfo.Api.Dto;
using BRITEVEX.UserInfo.Model;
using Message = Messaging.Message<BRITEVEX.UserInfo.Api.Dto.UserLevelInfoDto>;
using XLog;

namespace BRITEVEX.UserInfo
{
    public class UserInfoService : IUserInfoService, IUserInfoProvider, IDisposable
    {
        public const string UserLevelInfoUpdatedMessageType = "xp-update";
        private readonly ILevelServiceApi _api;
        private readonly IUserInfoModelBuilder _builder;
        private readonly IExecutionStrategies _executionStrategies;
        private IDisposable _userInfoSubscription;
        private bool _disposed;

        private static readonly Logger Log = LogManager.Default.GetLogger("UserInfoService");

        public UserInfoService( ILevelServiceApi api, IUserInfoModelBuilder builder, IExecutionStrategies executionStrategies, ISlotomaniaMessagingService messagingService)
        {
            _api = api;
            _builder = builder;
            _executionStrategies = executionStrategies;
            // The subscription is started without awaiting, so an update that arrives before it
            // completes is not seen, and a subscription that completes after Dispose is ended then.
            SubscribeForUpdates(messagingService);
        }

        /// <summary>
        /// Being async void, it cannot be awaited, and an exception from Subscribe does not reach
        /// the constructor.
        /// </summary>
        private async void SubscribeForUpdates(ISlotomaniaMessagingService messagingService)
        {
            _userInfoSubscription = await messagingService.Messenger.Subscribe<UserLevelInfoDto>(UserLevelInfoUpdatedMessageType, OnUserLevelInfoUpdated);
            if (_disposed) _userInfoSubscription.DisposeIfNotNull();
        }

        public event Action ProgressChanged = () => { };

        /// <summary>
        /// Starts as Empty, so the getters below work before InitUserInfo. They read the field
        /// directly and raise no event.
        /// </summary>
        private UserInfoModel _userInfo = UserInfoModel.Empty;

        private UserInfoModel UserInfo
        {
            get { return _userInfo; }
            // Every assignment raises ProgressChanged, even when the new model holds the same
            // values.
            set
            {
                _userInfo = value;
                ProgressChanged();
            }
        }

        public int UserLevel { get { return _userInfo.Level; } }

        public string Experience { get { return _userInfo.Experience; } }

        public string XpToNextLevel { get { return _userInfo.XpToNextLevel; } }

        public float Progress { get { return _userInfo.Progress; } }

        public string NextLevelReward { get { return _userInfo.NextLevelReward; } }

        public async Task InitUserInfo()
        {
            // Unlike Refresh, this uses no recoverable-exception handling, so a failing call
            // reaches the caller. An Empty model from a missing DTO is still stored.
            var dto = await GetUserLevelInfo();
            UserInfo = _builder.Build(dto);
        }

        public async Task Refresh()
        {
            var dto = await GetUserLevelInfoWithPossibleEmptyData();
            var model = _builder.Build(dto);
            // Reference comparison: only the shared Empty instance, built for a null DTO or null
            // progress, is rejected.
            if (model != UserInfoModel.Empty)
            {
                UserInfo = model;
            }
        }

        private Task OnUserLevelInfoUpdated(Message message)
        {
            // Passing the current reward text stops Build from recomputing it from the message's
            // nextRewards.
            var model = _builder.Build(message.Payload, UserInfo.NextLevelReward );
            if (model != UserInfoModel.Empty)
            {
                UserInfo = model;
            }
            return TaskUtils.CompletedTask;
        }

        private Task<UserLevelInfoDto> GetUserLevelInfoWithPossibleEmptyData()
        {
            return Exec
                .AsyncBlock(GetUserLevelInfo)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as UserLevelInfoDto))
                .Build();
        }

        private Task<UserLevelInfoDto> GetUserLevelInfo()
        {
            return _api.GetUserLevelInfo();
        }

        public async Task<LevelUpRewards> DoLevelUp()
        {
            var rewards = LevelUpRewards.Empty;
            // Below 100 percent no request is made, and empty rewards are returned.
            if (!UserInfo.CanLevelUp)
            {
                return rewards;
            }
            // Captured before the call so the new level can be compared with it. If level 9 comes
            // back as 10, rewards are built. If it comes back as 9, no rewards are built, but the
            // model is still stored.
            var level = UserInfo.Level;
            var levelUpDto = await Exec
                .AsyncBlock( () => _api.DoLevelUp(level))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as UserLevelUpDto))
                .Build();

            if (levelUpDto == null)
            {
                Log.Warn("LevelUp attempt failed. Trying to get level info.");
                var userLevelInfoDto = await GetUserLevelInfoWithPossibleEmptyData();
                // The fallback has no levelUpRewards. If it already shows a higher level,
                // BuildRewards yields zero coins, zero XP and an empty token.
                levelUpDto = new UserLevelUpDto { user = userLevelInfoDto };
            }

            // user is null when the fallback fetch also failed or the reply carried no user.
            if (levelUpDto.user == null)
            {
                Log.Error("LevelUp wasn't successful");
                return rewards;
            }
            // If the reply has no progress, this is Empty at level 1. No rewards are built, and
            // Empty replaces the current model.
            var info = _builder.Build(levelUpDto.user);
            if (info.Level > level)
            {
                rewards = _builder.BuildRewards(levelUpDto);
            }
            UserInfo = info;
            return rewards;
        }

        public void Dispose()
        {
            // The flag is set first because the subscription may still be pending and null at this
            // point.
            _disposed = true;
            _userInfoSubscription.DisposeIfNotNull();
        }

    }
}
