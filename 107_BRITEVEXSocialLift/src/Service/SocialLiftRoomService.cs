/*
 * Mirrors a server-side room into a local RoomModel and sends the local user's own actions back to
 * the server. Initialize loads the room model for a machine id and registers seven message
 * handlers on the IIxtalorService. Each handler casts the incoming object to its DTO type, turns
 * it into a model with a builder, then queues the RoomModel update and the event raise on the game
 * thread. UpdateOwnCharacter and ChangeCurrentUserPosition read _roomModel, so they need
 * Initialize to have set one first. Dispose releases the subscriptions and drops the service so
 * later sends only log.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Linq.Extras;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Logging;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Ixtalor.Api.Service;
using BRITEVEX.Profile.API.Model;
using CharacterModel = BRITEVEX.SocialLift.Character.Model.CharacterModel;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SocialLift.Api.Dtos.Request;
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Api.Dtos.Response.MachineStates;
using BRITEVEX.SocialLift.Api.Dtos.Response.Profile;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Api.Models.MachineStates;
using BRITEVEX.SocialLift.Api.Models.Position;
using BRITEVEX.SocialLift.Api.Models.PositionOccupied;
using BRITEVEX.SocialLift.Api.Models.Profile;
using BRITEVEX.SocialLift.Api.Models.RoomProgress;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.Model.Builders;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model;
using BRITEVEX.SocialLift.Room.Model.ModelProvider;
using XLog;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Keeps RoomModel in step with server messages received through IIxtalorService. It also sends the
    /// local user's moves and character changes. Handlers may be called off the game thread, so
    /// state changes and events are marshalled onto it.
    /// </summary>
    public class SocialLiftRoomService : ISocialLiftRoomService, IDisposable
    {
        /// <summary>
        /// One logger is shared by all instances of the service.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SocialLiftRoomService));

        private readonly IThreadEnvironment _gameThreadEnvironment;
        private readonly IRoomConfigModelProvider _roomConfigModelProvider;
        private readonly IGameSession _gameSession;
        private readonly SocialLiftUserMovingModelBuilder _modelBuilder;
        private readonly SocialLiftUserProfileModelBuilder _profileBuilder;
        private readonly SocialLiftUserJoinModelBuilder _joinModelBuilder;
        private readonly ISocialLiftUserPositionOccupiedModelBuilder _occupiedModelBuilder;
        private readonly SocialLiftMachineStateModelBuilder _machineStateModelBuilder;
        private readonly SocialLiftRoomProgressModelBuilder _roomProgressModelBuilder;
        private readonly SocialLiftAvatarService _avatarService;
        private readonly IFeatureProvider _featureProvider;
        /// <summary>
        /// Set by Initialize. Handlers read it on the thread that delivers the message, and the
        /// marshalled delegates then change it on the game thread.
        /// </summary>
        private RoomModel _roomModel;
        /// <summary>
        /// Null until Initialize runs and again after Dispose. Both send methods check it and only
        /// log a warning when it is null.
        /// </summary>
        private IIxtalorService _ixtalorService;

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nothing has subscribed.
        /// </summary>
        public event Action<SocialLiftUserJoinModel> UserJoinAccepted = a => { };
        public event Action<string> UserPositionHasChanged = a => { };
        public event Action<string> UserProfileUpdated = a => { };
        public event Action<SocialLiftUserPositionOccupiedModel> UserPositionIsOccupied = a => { };
        public event Action<CharacterModel> UserLeft = a => { };
        public event Action MachineIndicationHasChanged = () => { };
        public event Action<SocialLiftRoomProgressModel> RoomProgressHasChanged = a => { };

        /// <summary>
        /// Starts as an empty array so Dispose still works when Initialize was never called or
        /// returned early because no room model was found.
        /// </summary>
        private IDisposable[] _ixtalorSubscriptions = new IDisposable[0];
        public RoomModel RoomModel => _roomModel;

        /// <summary>
        /// Only stores its dependencies. Nothing is subscribed until Initialize is called.
        /// </summary>
        public SocialLiftRoomService(IThreadEnvironment gameThreadEnvironment,
            IRoomConfigModelProvider roomConfigModelProvider,
            IGameSession gameSession,
            SocialLiftUserMovingModelBuilder modelBuilder,
            SocialLiftUserProfileModelBuilder profileBuilder,
            SocialLiftUserJoinModelBuilder joinModelBuilder,
            ISocialLiftUserPositionOccupiedModelBuilder occupiedModelBuilder,
            SocialLiftMachineStateModelBuilder machineStateModelBuilder,
            SocialLiftRoomProgressModelBuilder roomProgressModelBuilder,
            SocialLiftAvatarService avatarService,
            IFeatureProvider featureProvider)
        {
            _gameThreadEnvironment = gameThreadEnvironment;
            _roomConfigModelProvider = roomConfigModelProvider;
            _gameSession = gameSession;
            _modelBuilder = modelBuilder;
            _profileBuilder = profileBuilder;
            _joinModelBuilder = joinModelBuilder;
            _occupiedModelBuilder = occupiedModelBuilder;
            _machineStateModelBuilder = machineStateModelBuilder;
            _roomProgressModelBuilder = roomProgressModelBuilder;
            _avatarService = avatarService;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Changes the local user's character type in the room model, queues UserProfileUpdated,
        /// and can also tell the server. It returns an already completed task without sending when
        /// the user is not in the room, the type is unchanged, notifyServer is false, or the
        /// service is null.
        /// </summary>
        public Task UpdateOwnCharacter(CharacterType characterType, bool notifyServer, CancellationToken disposeToken)
        {
            if (_roomModel.IsUserExistInRoom(_gameSession.UserId) == false)
            {
                Log.Error(LogCategory.Feature, "Current user is absent in _roomModel.", null);
                return Task.CompletedTask;
            }
            var ownModel = _roomModel.Users[_gameSession.UserId];
            if (ownModel.CharacterType == characterType)
            {
                Log.Info(LogCategory.Feature, $"User did not change his character.", null);
                return Task.CompletedTask;
            }
            // The builder starts from the current model, so only the character type changes and
            // position, avatar and the other fields carry over.
            var updatedModel = new CharacterModelBuilder(ownModel).WithCharacterType(characterType).Build();
            // Unlike the message handlers, this store runs on the caller's thread. Only the event
            // is marshalled to the game thread.
            RoomModel.StoreUserModel(updatedModel);
            _gameThreadEnvironment.MarshalAsync(() => UserProfileUpdated(ownModel.UserId));

            // The local change is already stored and the event queued at this point, so a false
            // value skips only the server message.
            if (notifyServer == false)
            {
                Log.Warn($"NotifyServer is false");
                return Task.CompletedTask;
            }
            if (_ixtalorService != null)
            {
                // The character id is sent as the enum's integer value in text form. For example,
                // a CharacterType whose value is 3 is sent as "3".
                var request = new SocialLiftUpdateProfileDto
                {
                    userId = ownModel.UserId,
                    characterId = ((int)characterType).ToString()
                };
                // The caller gets the send task back. The token passed as disposeToken is the
                // cancellation token for that send.
                return _ixtalorService.Send("USER_PROFILE_CHANGED", request, disposeToken);
            }
            Log.Warn("ixtalorService is null");
            return Task.CompletedTask;
        }

        /// <summary>
        /// The service is stored before the await, so sends can reach it even if no room model is
        /// found.
        /// </summary>
        public async Task Initialize(IIxtalorService ixtalorService, int machineId)
        {
            _ixtalorService = ixtalorService;
            // When the provider returns null, nothing is subscribed and _roomModel stays null,
            // which the public send methods do not check for.
            _roomModel = await _roomConfigModelProvider.GetModel(machineId);
            if (_roomModel == null)
            {
                Log.Warn("Room model is Empty.");
                return;
            }
            // Each entry pairs a server message name with its handler and the DTO type to
            // deserialize. The handles are kept together so Dispose can release them all.
            _ixtalorSubscriptions = new[]
            {
                _ixtalorService.Subscribe(OnUserJoinAccepted, "USER_JOIN_ACCEPTED",
                    typeof(SocialLiftUserJoinDto)),

                _ixtalorService.Subscribe(OnUserPositionHasChanged,
                    "POSITION_HAS_CHANGED",
                    typeof(SocialLiftUserPositionHasChangedDto)),

                _ixtalorService.Subscribe(OnUserPositionIsOccupied,
                    "POSITION_IS_OCCUPIED",
                    typeof(SocialLiftUserPositionOccupiedDto)),

                _ixtalorService.Subscribe(OnUserLeftRoom,
                    "USER_LEFT_ROOM",
                    typeof(SocialLiftUserLeftDto)),

                _ixtalorService.Subscribe(OnMachineIndicationsChanged,
                    "MACHINE_STATE_HAS_CHANGED",
                    typeof(MachineIndicationDto)),

                _ixtalorService.Subscribe(OnUserProfileUpdated,
                    "USER_PROFILE",
                    typeof(SocialLiftUserProfileDto)),
                _ixtalorService.Subscribe(OnRoomProgressUpdated,
                    "ROOM_PROGRESS_CHANGED",
                    typeof(SocialLiftRoomProgressDto))
            };
        }

        /// <summary>
        /// Raises UserPositionIsOccupied for a position the server reports as taken. The room model
        /// is not changed here.
        /// </summary>
        private void OnUserPositionIsOccupied(object dto)
        {
            var positionOccupiedDto = dto as SocialLiftUserPositionOccupiedDto;
            if (positionOccupiedDto == null)
            {
                return;
            }
            // The builder runs on the delivering thread and reads _roomModel there, before
            // anything is marshalled.
            var positionOccupiedModel = _occupiedModelBuilder.Build(_roomModel, positionOccupiedDto);

            // The builder signals a model it could not build by returning the Empty instance, and
            // that case is dropped without a log.
            if (positionOccupiedModel == SocialLiftUserPositionOccupiedModel.Empty)
            {
                return;
            }
            // Like the other handlers, this event is raised on the game thread, not on the
            // calling thread.
            _gameThreadEnvironment.MarshalAsync(() => UserPositionIsOccupied(positionOccupiedModel));
            // This log line runs right away, so it may appear before the queued event is raised.
            Log.Info(LogCategory.Feature, $"UserPositionIsOccupied. Position: " +
                                          $"{positionOccupiedModel.Position.RowId},{positionOccupiedModel.Position.ColumnId}.");
        }

        private void OnUserLeftRoom(object dto)
        {
            var userLeftDto = dto as SocialLiftUserLeftDto;
            if (userLeftDto == null)
            {
                return;
            }
            // A DTO without a user id is rejected before anything is captured or queued.
            if (userLeftDto.userId.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "OnUserLeftRoom userId.IsNullOrEmpty() is true.");
                return;
            }
            // The departing user's model is captured before removal so that UserLeft subscribers
            // still get their data. An unknown id yields CharacterModel.Empty, but the removal and
            // the event still go ahead.
            var userModel = _roomModel.IsUserExistInRoom(userLeftDto.userId)
                ? _roomModel.Users[userLeftDto.userId]
                : CharacterModel.Empty;
            _gameThreadEnvironment.MarshalAsync(() =>
            {
                // The user is removed before the event is raised, so subscribers already see the
                // room without that user.
                _roomModel.UserLeftRoom(userLeftDto.userId);
                UserLeft(userModel);
                Log.Info(LogCategory.Feature, $"OnUserLeftRoom. UserId {userLeftDto.userId} left the room.");
            });
        }

        /// <summary>
        /// Handles the server accepting the local user into the room. Join messages carrying any
        /// other user id are logged and ignored.
        /// </summary>
        private void OnUserJoinAccepted(object dto)
        {
            var userJoinDto = dto as SocialLiftUserJoinDto;
            if (userJoinDto == null)
            {
                return;
            }
            if (userJoinDto.userId != _gameSession.UserId)
            {
                Log.Warn(LogCategory.Feature, $"Server sent OnUserJoinAccepted for not current user. " +
                                              $"The sent user id is {userJoinDto.userId}");
                return;
            }

            // The join model carries the room number, joined users with positions, pending
            // profiles, machine indications and the inactivity interval.
            var joinModel = _joinModelBuilder.Build(_roomModel, userJoinDto);
            if (joinModel.IsEmpty)
            {
                Log.Error($"Incorrect the join model.");
                return;
            }

            // The order here matters. Profiles and users are stored before UserJoinAccepted is
            // raised, so subscribers find them in the room model. The inactivity interval is set
            // only after the event, so subscribers do not see the new interval yet.
            _gameThreadEnvironment.MarshalAsync(async () =>
            {
                SaveRoomNumber(joinModel.RoomNumber);
                var profiles = joinModel.Users.Select(c => c.Profile).ToArray();
                // The avatar URLs for every joined user are fetched in one request, and the batch
                // is matched to users by id in SaveExistUsers.
                var avatars = await _avatarService.GetUsersAvatarUrls(profiles);
                RoomModel.StoreUserProfiles(joinModel.UserProfiles);
                SaveExistUsers(joinModel.Users, avatars);
                RoomModel.MachineIndication = joinModel.MachineIndications;
                UserJoinAccepted(joinModel);
                InactiveStateTime(joinModel.UserInactiveIntervalMillisecond);
                Log.Info(LogCategory.Feature, $"OnUserJoinAccepted for the user id = {userJoinDto.userId}");
            });
        }

        private void SaveRoomNumber(string number)
        {
            _roomModel.UpdateRoomNumber(number);
        }

        private void InactiveStateTime(int userInactiveInterval)
        {
            _roomModel.SetUserInactiveInterval(userInactiveInterval);
        }

        /// <summary>
        /// Builds a fresh character for each joined user rather than merging with any existing
        /// entry. A user with no matching avatar gets an empty URL. Each user is given a random
        /// facing direction.
        /// </summary>
        private void SaveExistUsers(JoinedUserModel[] userList, UserAvatarInfo[] avatars)
        {
            foreach (var user in userList)
            {
                // This is a linear search per user, so the work grows with the user count times
                // the avatar count.
                var avatar = avatars.FirstOrDefault(c => c.UserId == user.Profile.UserId);
                var avatarUrl = avatar == null ? String.Empty : avatar.AvatarUrl;
                var userModel = new CharacterModelBuilder(CharacterModel.Empty)
                    .WithUserId(user.Profile.UserId)
                    .WithAvatarUrl(avatarUrl)
                    .WithCharacterType(user.Profile.CharacterType)
                    .WithPosition(user.Position)
                    .WithRandomDirection()
                    .WithOnFireLevel(GetOnFireLevel(user))
                    .Build();
                RoomModel.StoreUserModel(userModel);
            }
        }

        /// <summary>
        /// Returns 0 whenever the on-fire feature is disabled, whatever level the server sent.
        /// Otherwise it passes the server value through.
        /// </summary>
        private int GetOnFireLevel(JoinedUserModel user)
        {
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.SocialLiftOnFire) == false)
            {
                return 0;
            }
            return user.OnFireStateLevel;
        }

        /// <summary>
        /// Moves a user who is already in the room by copying their model with the new position. A
        /// user seen for the first time is turned into a new character built from a profile stored
        /// earlier.
        /// </summary>
        private void OnUserPositionHasChanged(object dto)
        {
            var positionHasChangedDto = dto as SocialLiftUserPositionHasChangedDto;
            if (positionHasChangedDto == null)
            {
                // This warning covers both a null DTO and an object of another type, because the
                // cast returns null for both.
                Log.Warn($"OnUserPositionHasChanged dto is null.");
                return;
            }
            var model = _modelBuilder.Build(_roomModel, positionHasChangedDto);
            if (model.IsEmpty)
            {
                Log.Error("Can not handle OnUserPositionHasChanged. PositionHasChangedModel is empty.");
                return;
            }
            _gameThreadEnvironment.MarshalAsync(async () =>
            {
                CharacterModel characterModel;
                if (_roomModel.IsUserExistInRoom(model.UserId))
                {
                    characterModel = new CharacterModelBuilder(_roomModel.Users[model.UserId])
                        .WithPosition(model.Position)
                        .Build();
                }
                else
                {
                    SocialLiftUserProfileModel userProfile;
                    // A pending profile comes from join data or from OnUserProfileUpdated arriving
                    // before the user had a position.
                    if (_roomModel.UsersProfiles.ContainsKey(model.UserId))
                    {
                        userProfile = _roomModel.UsersProfiles[model.UserId];
                        // The pending profile is removed once it has been used, because from here
                        // on the character model holds its data.
                        _roomModel.RemoveUserProfile(model.UserId);
                    }
                    else
                    {
                        // The character is still created with an empty profile, so it shows up
                        // with the Empty profile's character type and avatar.
                        userProfile = SocialLiftUserProfileModel.Empty;
                        Log.Error(LogCategory.Feature,
                            $"OnUserPositionHasChanged. Position of UserId = {model.UserId} was changed " +
                            $"with empty UserProfile.");
                    }

                    var isOwnUser = _gameSession.UserId == model.UserId;
                    var avatarUrl = await _avatarService.GetUserAvatarUrl(userProfile);
                    // New characters are flagged as new and get the default direction, while
                    // characters from a join get a random direction.
                    characterModel = new CharacterModelBuilder(CharacterModel.Empty)
                        .WithUserId(model.UserId)
                        .WithAvatarUrl(avatarUrl)
                        .WithCharacterType(userProfile.CharacterType)
                        .WithPosition(model.Position)
                        .WithIsNewCharacter(true)
                        .WithIsOwnCharacter(isOwnUser)
                        .WithDefaultDirection()
                        .Build();
                }
                RoomModel.StoreUserModel(characterModel);

                // Subscribers get only the user id and must read the updated model from RoomModel.
                UserPositionHasChanged(model.UserId);
                Log.Info(LogCategory.Feature, $"OnUserPositionHasChanged UserId = {model.UserId}. " +
                                              $"Target cell id = {positionHasChangedDto.target.id} " +
                                              $"and {positionHasChangedDto.target.type}. " +
                                              $"Map Position = ({model.Position.RowId},{model.Position.ColumnId}).");
            });
        }

        /// <summary>
        /// Asks the server to move the local user to the content of the given cell, sending its id
        /// and its type as a string. The room model is not changed here; it changes only when a
        /// POSITION_HAS_CHANGED message reaches the handler.
        /// </summary>
        public Task ChangeCurrentUserPosition(CellPosition position, CancellationToken cancellationToken)
        {
            if (_ixtalorService != null)
            {
                var content = _roomModel.GetCellContent(position);
                var request = new SocialLiftCurrentUserChangePositionDto
                {
                    userId = _gameSession.UserId,
                    position = new SocialLiftUserPositionDto
                    {
                        id = content.Id,
                        type = CellPositionTypeConverter.ConvertToString(content.ContentType)
                    }
                };
                return _ixtalorService.Send("CHANGE_POSITION", request, cancellationToken);
            }
            Log.Warn("ixtalorService is null");
            return Task.CompletedTask;
        }

        /// <summary>
        /// Replaces the whole machine indication state with the built model. Unlike the other
        /// handlers, it has no empty-model check, so whatever the builder returns is stored.
        /// </summary>
        private void OnMachineIndicationsChanged(object dto)
        {
            var indicationDto = dto as MachineIndicationDto;
            if (indicationDto == null)
            {
                return;
            }
            var machineIndications = _machineStateModelBuilder.Build(_roomModel, indicationDto);
            _gameThreadEnvironment.MarshalAsync(() =>
            {
                RoomModel.MachineIndication = machineIndications;
                MachineIndicationHasChanged();
            });
        }

        /// <summary>
        /// Replaces the room progress and passes the new value to subscribers. Any object that is
        /// not a SocialLiftRoomProgressDto is dropped without a log.
        /// </summary>
        private void OnRoomProgressUpdated(object dto)
        {
            var roomProgressDto = dto as SocialLiftRoomProgressDto;
            if (roomProgressDto == null)
            {
                return;
            }
            var roomProgress = _roomProgressModelBuilder.Build(roomProgressDto);
            _gameThreadEnvironment.MarshalAsync(() =>
            {
                RoomModel.RoomProgress = roomProgress;
                RoomProgressHasChanged(roomProgress);
            });
        }

        /// <summary>
        /// Applies a profile change. For a user already in the room, it updates their character
        /// type and avatar. For anyone else, it stores the profile until that user's first position
        /// message arrives.
        /// </summary>
        private void OnUserProfileUpdated(object dto)
        {
            var dtoProfile = dto as SocialLiftUserProfileDto;
            if (dtoProfile == null)
            {
                Log.Error(LogCategory.Feature, $"OnUserProfileGot dto is null");
                return;
            }
            var profileModel = _profileBuilder.Build(dtoProfile);
            if (profileModel == SocialLiftUserProfileModel.Empty)
            {
                Log.Error(LogCategory.Feature, $"OnUserProfileGot model is Empty");
                return;
            }
            _gameThreadEnvironment.MarshalAsync(async () =>
            {
                // The avatar is fetched before the presence check, so it is requested even when
                // the profile is only stored for later.
                var avatarUrl = await _avatarService.GetUserAvatarUrl(profileModel);
                if (_roomModel.IsUserExistInRoom(profileModel.UserId))
                {
                    var updatedModel = new CharacterModelBuilder(_roomModel.Users[profileModel.UserId])
                        .WithCharacterType(profileModel.CharacterType)
                        .WithAvatarUrl(avatarUrl)
                        .Build();
                    RoomModel.StoreUserModel(updatedModel);
                }
                else
                {
                    RoomModel.StoreUserProfile(profileModel);
                }
                // The event is raised in both branches, including for a user who has no character
                // in the room yet.
                UserProfileUpdated(profileModel.UserId);
                Log.Info(LogCategory.Feature, $"OnUserProfileUpdated UserId = {profileModel.UserId}");
            });
        }

        /// <summary>
        /// Releases every server subscription and clears the service so later sends only log.
        /// _roomModel is kept, and delegates already queued on the game thread can still run
        /// against it.
        /// </summary>
        public void Dispose()
        {
            _ixtalorSubscriptions.DisposeAll();
            _ixtalorService = null;
        }
    }
}
