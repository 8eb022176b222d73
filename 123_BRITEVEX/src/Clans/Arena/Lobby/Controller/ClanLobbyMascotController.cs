/*
 * Starts the clan mascot in the lobby by talking to a mascot module over the event bus on the
 * "BRITEVEX.ClansMascot" channel. OnStart subscribes to MascotCompleted and starts
 * PrepareMascotTask. That task asks for the mascot status, stores the challenge state and
 * publishes an InitAndRunMascot request under a new presentation id, and OnStart then awaits the
 * request. UpdateMascotHolder waits on the same preparation task before it sends a holder id with
 * that presentation id, so a holder update cannot go out before the status is known. The feature
 * flag gates both start and holder updates, and disposal ends the event subscription.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Contracts;
using XLog;

namespace BRITEVEX.Clans.Arena.Lobby.Controller
{
    public class ClanLobbyMascotController : ControllerBase
    {
        private readonly IClanConfig _clanConfig;
        private readonly IEventBusService _eventBus;

        private readonly string _clanId;
        private readonly string _cacheToken;
        private readonly ClanUserRole _userRole;
        private readonly string _clanViewContextId;
        /// <summary>
        /// Set only when preparation gets as far as publishing; OnStart awaits it only when
        /// preparation returned true.
        /// </summary>
        private EventBus.Request.Publish.IRequest<EventBus.Events.Data.UnitSerializable> _initAndRunRequest;
        /// <summary>
        /// Stays null until OnStart runs with the feature on; IsMascotAvailable puts a completed
        /// false task in its place.
        /// </summary>
        private Task<bool> _mascotPreparationStartedTask;
        private IDisposable _mascotSubscription;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanLobbyMascotController));

        /// <summary>
        /// Starts with an empty handler, so the bus callback can raise it without a null check.
        /// </summary>
        public event Action<MascotCompletedDto> MascotCompleted = a => { };

        /// <summary>
        /// A new Guid is made on each preparation and sent with InitAndRunMascot and with every
        /// holder update, which ties the updates to that one presentation.
        /// </summary>
        private string _mascotPresentationId = string.Empty;
        /// <summary>
        /// Stays "Off" until a status response arrives with another state; UpdateMascotHolder uses
        /// it to tell whether preparation got that far.
        /// </summary>
        private string _mascotChallengeState = "Off";

        public ClanLobbyMascotController(Parameters parameters, IClanConfig clanConfig, IEventBusService eventBus)
        {
            _clanId = parameters.ClanId;
            _userRole = parameters.UserRole;
            _cacheToken = parameters.CacheToken;
            _clanViewContextId = parameters.ViewContextId;
            _clanConfig = clanConfig;
            _eventBus = eventBus;
        }

        public class Parameters
        {
            public readonly string ViewContextId;
            public readonly string ClanId;
            public readonly string CacheToken;
            public readonly ClanUserRole UserRole;

            public Parameters(string clanId, ClanUserRole userRole, string cacheToken, string viewContextId)
            {
                ViewContextId = viewContextId;
                ClanId = clanId;
                UserRole = userRole;
                CacheToken = cacheToken;
            }
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// async void, so failures in preparation or in the mascot request are caught and logged
        /// below instead of reaching the caller.
        /// </summary>
        protected override async void OnStart()
        {
            if (!_clanConfig.IsFeatureClansMascotEnabled)
            {
                return;
            }

            // Each completion event from the mascot module is passed on through the public
            // MascotCompleted event; the subscription is disposed in OnDispose.
            _mascotSubscription = _eventBus.SubscribeDeserializableData<MascotCompletedDto>("BRITEVEX.ClansMascot", "MascotCompleted", dto => MascotCompleted(dto));

            try
            {
                _mascotPreparationStartedTask = PrepareMascotTask();

                var isMascotAvailable = await _mascotPreparationStartedTask;

                if (!IsControllerAlive)
                {
                    return;
                }

                if (!isMascotAvailable)
                {
                    return;
                }

                // For "3_ByeBye" the request is still published in PrepareMascotTask, but the
                // false result means it is not awaited here.
                await _initAndRunRequest.Task;
            }
            catch (Exception e)
            {
                Log.Error($"Can not InitAndRun Mascot on Clan Lobby, exception in Mascot Module: {e}");
            }
        }

        public Task<bool> IsMascotAvailable => _mascotPreparationStartedTask ?? Task.FromResult(false);

        /// <summary>
        /// Does not block: it is true only when the preparation task has already finished with
        /// true, so reading Result here never waits.
        /// </summary>
        public bool IsMascotPreparationStarted => IsMascotAvailable.Status == TaskStatus.RanToCompletion && IsMascotAvailable.Result;

        private async Task<bool> PrepareMascotTask()
        {
            var canShowDto = await _eventBus.PublishRequest<GetMascotStatusResponseDto>("BRITEVEX.ClansMascot", "GetMascotStatus", new GetMascotStatusRequestDto()
            {
                ClanId = _clanId,
                CacheToken = _cacheToken
            }, default).Task;

            // A null response or the state "Off" returns before the state is stored, so
            // _mascotChallengeState keeps "Off".
            if (!IsControllerAlive || canShowDto == null || canShowDto.ChallengeState == "Off")
            {
                return false;
            }

            _mascotChallengeState = canShowDto.ChallengeState;

            // The challenge state is stored before this check, so a guest in a clan without
            // preview still has holder updates sent, though no presentation is started.
            if (_userRole == ClanUserRole.Guest && !canShowDto.IsAvailableForPreviewClans)
            {
                return false;
            }

            _mascotPresentationId = Guid.NewGuid().ToString();
            var viewType = GetViewType(canShowDto);
            _initAndRunRequest = _eventBus.PublishRequest<EventBus.Events.Data.UnitSerializable>(
                "BRITEVEX.ClansMascot", 
                "InitAndRunMascot", 
                new InitAndRunMascotRequestDto()
                {
                    ClanId = _clanId,
                    ViewType = viewType,
                    PresentationId = _mascotPresentationId,
                    ViewContextId = _clanViewContextId,
                },
                StopToken
            );

            // "3_ByeBye" still starts the presentation with the ByeBye view but reports false, so
            // IsMascotPreparationStarted stays false.
            if (canShowDto.ChallengeState == "3_ByeBye")
            {
                Log.Info($"PrepareMascotTask return 'False' because canShowDto.ChallengeState is '{canShowDto.ChallengeState}'.");
                return false;
            }

            Log.Info($"PrepareMascotTask return 'True' because canShowDto.ChallengeState is '{canShowDto.ChallengeState}'.");
            return true;
        }

        /// <summary>
        /// Example: state "3_ByeBye" gives "ByeBye" for any role; any other state gives "Preview"
        /// for a guest and "Default" for other roles.
        /// </summary>
        private string GetViewType(GetMascotStatusResponseDto canShowDto)
        {
            string viewType;

            if (canShowDto.ChallengeState == "3_ByeBye")
            {
                viewType = "ByeBye";
            }
            else
            {
                viewType = _userRole == ClanUserRole.Guest ? "Preview" : "Default";
            }

            return viewType;
        }

        public async Task UpdateMascotHolder(string holderId)
        {
            if (!IsControllerAlive || !_clanConfig.IsFeatureClansMascotEnabled)
            {
                return;
            }

            try
            {
                await _mascotPreparationStartedTask;

                if (!IsControllerAlive)
                {
                    return;
                }

                // "Off" here means no status with a real state arrived, so there is no
                // presentation for the holder to belong to.
                if (_mascotChallengeState == "Off")
                {
                    Log.Warn("Mascot preparation failed. Holder is not sent to Mascot module.");
                    return;
                }

                _eventBus.SerializeAndPublish("BRITEVEX.ClansMascot", "UpdateMascotHolder", new UpdateMascotHolderDto()
                {
                    HolderId = holderId,
                    PresentationId = _mascotPresentationId
                });
            }
            catch (Exception e)
            {
                Log.Error($"Can not show Mascot on Clan Lobby, exception in Mascot Module: {e}");
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null when OnStart returned early because the feature is off.
            _mascotSubscription?.Dispose();
        }
    }
}
