/*
 * Tracks user activity in a room through three ixtalor topics and turns each message into an
 * event. Initialize subscribes to all three topics. Each handler compares the payload's user id
 * with the current session's user id to decide which event, if any, to raise. Inactivity and
 * room-leave events for the local user are marshaled through the game thread environment. Other
 * users' inactivity and active confirmations are raised directly on the delivering thread.
 * SendUserIsActive announces the local user, and Dispose releases the subscriptions.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne.Ext;
using Monosyne.Threading;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.SocialLift.Api.Dtos.Request;
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Api.Models.Inactive;
using BRITEVEX.SocialLift.Service;
using XLog;

namespace BRITEVEX.SocialLift.Service
{
    public class SocialLiftInactiveStateService : ISocialLiftInactiveStateService, IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SocialLiftInactiveStateService", null);

        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly IGameSession _gameSession;
        private IIxtalorService _ixtalorService;
        private readonly SocialLiftUserInactiveModelBuilder _userInactiveModelBuilder;
        /// <summary>
        /// Starts as an empty array so Dispose has nothing to release if Initialize was never
        /// called.
        /// </summary>
        private IDisposable[] _ixtalorSubscriptions = new IDisposable[0];

        // UserLeftDto.userId 人为离开
        public event Action<SocialLiftUserLeftDto> UserLeft = delegate { };

        // 自己进入非活跃状态
        public event Action<SocialLiftUserInactiveModel> UserInactive = delegate { };

        // 其他人进入非活跃状态
        public event Action<SocialLiftUserInactiveModel> OtherUserInactive = delegate { };

        /// <summary>
        /// Raised only for USER_IS_ACTIVE messages whose user id differs from the session user, and
        /// without marshaling.
        /// </summary>
        public event Action<SocialLiftUserInactiveModel> UserActiveConfirmation = delegate { };

        public SocialLiftInactiveStateService(
            IThreadEnvironment gameThreadEnvironment,
            IGameSession gameSession,
            SocialLiftUserInactiveModelBuilder userInactiveModelBuilder)
        {
            _gameThreadEnvironment = gameThreadEnvironment;
            _gameSession = gameSession;
            _userInactiveModelBuilder = userInactiveModelBuilder;
        }

        /// <summary>
        /// There is no feature flag check here. All three subscriptions are always created, and a
        /// null ixtalorService would throw.
        /// </summary>
        public void Initialize(IIxtalorService ixtalorService)
        {
            _ixtalorService = ixtalorService;
            // USER_INACTIVE and USER_IS_ACTIVE are both decoded as SocialLiftUserInactiveDto, so
            // one model builder serves both handlers.
            _ixtalorSubscriptions = new []
            {
                _ixtalorService.Subscribe(OnUserInactive, "USER_INACTIVE", typeof(SocialLiftUserInactiveDto)),
                _ixtalorService.Subscribe(OnUserLeftRoom, "USER_LEFT_ROOM", typeof(SocialLiftUserLeftDto)),
                _ixtalorService.Subscribe(OnUserIsActive, "USER_IS_ACTIVE", typeof(SocialLiftUserInactiveDto)),
            };
        }

        private void OnUserIsActive(object dto)
        {
            SocialLiftUserInactiveModel model = _userInactiveModelBuilder.Build(dto as SocialLiftUserInactiveDto);
            // The builder receives null when the payload is not a SocialLiftUserInactiveDto.
            // IsEmpty is checked before UserId is read.
            if (model.IsEmpty)
            {
                //empty data
                return;
            }

            // A confirmation carrying the local id is dropped. For example, with session user 42,
            // a model with UserId 42 raises nothing, while one with UserId 7 raises the event.
            if (model.UserId != _gameSession.UserId)
            {
                UserActiveConfirmation.Invoke(model);
            }
        }

        public Task SendUserIsActive(CancellationToken cancellationToken)
        {
            // Before Initialize the service is null, so the call only logs a warning and returns
            // an already completed task.
            if (_ixtalorService != null)
            {
                SocialLiftUserIsActiveDto dto = new SocialLiftUserIsActiveDto()
                {
                    userId = _gameSession.UserId,
                };
                return _ixtalorService.Send("USER_IS_ACTIVE", dto, cancellationToken);
            }
            Log.Warn("ixtalorService is null");
            return Task.CompletedTask;
        }
        
        

        private void OnUserLeftRoom(object dto)
        {
            var userLeftDto = dto as SocialLiftUserLeftDto;
            // Unlike the other handlers, this one checks the cast result directly instead of going
            // through a model builder.
            if (userLeftDto == null)
            {
                Log.Warn($"OnUserLeftRoom SocialLiftUserLeftDto is null");
                return;
            }

            // Only the local user's departure raises UserLeft. Messages about other users leaving
            // are silently ignored.
            if (userLeftDto.userId == _gameSession.UserId)
            {
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    UserLeft(userLeftDto);
                });
                
            }

        }

        private void OnUserInactive(object dto)
        {
            SocialLiftUserInactiveModel model = _userInactiveModelBuilder.Build(dto as SocialLiftUserInactiveDto);
            if (model.IsEmpty)
            {
                //empty data
                return;
            }

            // The same topic serves both cases, and the user id alone picks between UserInactive
            // and OtherUserInactive.
            if (model.UserId == _gameSession.UserId)
            {
                _gameThreadEnvironment.MarshalAsync(() =>
                {
                    UserInactive(model);
                });
                
            }
            else
            {
                // Raised synchronously on the delivering thread, unlike UserInactive, so handlers
                // must not assume they run in the game thread environment.
                OtherUserInactive(model);
            }
        }

        public void Dispose()
        {
            _ixtalorSubscriptions.DisposeAll();
        }
    }
}
