/*
 * Validates a room-join response and assembles the join model. Build rejects the response when it,
 * its user id, its game id or its user list is missing, or when a bonus is active without a bonus
 * type. SelectValidUsers then drops entries without a user id, as well as the session's own user.
 * Remaining users with a position become placed JoinedUserModels, while users without a position
 * contribute only their profile. Machine indications come from the machine-state builder, and the
 * inactivity interval is converted to milliseconds.
 */
using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Api.Models.MachineStates;
using BRITEVEX.SocialLift.Api.Models.Profile;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.Join
{
    public class SocialLiftUserJoinModelBuilder
    {
        private Logger Log
        {
            get { return LogManager.Default.GetLogger("SocialLiftUserJoinModelBuilder"); }
        }

        /// <summary>
        /// This is 30 seconds in milliseconds, used when the response carries 0 for the interval.
        /// </summary>
        private const int DefaultUserInactiveIntervalMs = 30 * 1000;
        
        private readonly IGameSession _session;
        private readonly SocialLiftMachineStateModelBuilder _machineStateModelBuilder;
        private readonly SocialLiftUserProfileModelBuilder _userProfileModelBuilder;
        private readonly CharacterTypeConverter _characterTypeConverter;

        public SocialLiftUserJoinModelBuilder(IGameSession session, SocialLiftMachineStateModelBuilder machineStateModelBuilder, SocialLiftUserProfileModelBuilder userProfileModelBuilder, CharacterTypeConverter characterTypeConverter)
        {
            _session = session;
            _machineStateModelBuilder = machineStateModelBuilder;
            _userProfileModelBuilder = userProfileModelBuilder;
            _characterTypeConverter = characterTypeConverter;
        }

        public SocialLiftUserJoinModel Build(RoomModel roomModel, SocialLiftUserJoinDto dto)
        {
            if (dto == null)
            {
                Log.Error("SocialLiftUserJoinDto is null.");
                return SocialLiftUserJoinModel.Empty;
            }
            if (dto.userId.IsNullOrEmpty())
            {
                Log.Error("userId is null.");
                return SocialLiftUserJoinModel.Empty;
            }
            if (dto.gameId.IsNullOrEmpty())
            {
                Log.Error("gameId is null.");
                return SocialLiftUserJoinModel.Empty;
            }
            if (dto.users == null)
            {
                Log.Error("users is null.");
                return SocialLiftUserJoinModel.Empty;
            }
            // A bonus type is required only while the bonus is active. An inactive bonus may carry
            // a null or empty type.
            if (dto.bonusActive && dto.socialBonusType.IsNullOrEmpty())
            {
                Log.Error("socialBonusType is null.");
                return SocialLiftUserJoinModel.Empty;
            }
            
            // Both user lists are built from this filtered array, so the session's own user never
            // appears among the joined users or the profiles.
            JoinedUsersDto[] validUsers = SelectValidUsers(dto.users);
            List<JoinedUserModel> joinedUserModels = BuildJoinedUserModels(roomModel, validUsers);
            List<SocialLiftUserProfileModel> userProfileModels = BuildUserProfileModels(validUsers);
            string roomNumber = BuildRoomNumber(dto);
            var machineIndications = _machineStateModelBuilder.Build(roomModel, dto);
            var userInactiveInterval = BuildInactiveInterval(dto);
            
            return new SocialLiftUserJoinModel(dto.userId, dto.gameId, joinedUserModels.ToArray(), userProfileModels.ToArray(), roomNumber, machineIndications, userInactiveInterval, dto.bonusActive, dto.socialBonusType);
        }
        
        /// <summary>
        /// A missing room number only causes a warning and becomes an empty string, whereas the
        /// checks in Build reject the whole response.
        /// </summary>
        private string BuildRoomNumber(SocialLiftUserJoinDto dto)
        {
            if (dto.roomNumber.IsNullOrEmpty())
            {
                Log.Warn("Room number is null or empty.");
                return string.Empty;
            }
            return dto.roomNumber;
        }
        
        private int BuildInactiveInterval(SocialLiftUserJoinDto dto)
        {
            // Only 0 selects the default, so 0 gives 30000. Any other value is multiplied by 1000,
            // so 45 gives 45000.
            if (dto.userInactiveIntervalInSec == 0)
            {
                Log.Warn("UserInactiveInterval is null or empty.");
                return DefaultUserInactiveIntervalMs;
            }
            return dto.userInactiveIntervalInSec * 1000;
        }

        private JoinedUsersDto[] SelectValidUsers(JoinedUsersDto[] users)
        {
            List<JoinedUsersDto> validUsers = new List<JoinedUsersDto>();
            // Build has already null-checked dto.users, but each entry is read here without a null
            // test.
            foreach (JoinedUsersDto userDto in users)
            {
                if (userDto.userId.IsNullOrEmpty())
                {
                    Log.Error("userId is null.");
                    continue;
                }
                // Entries carrying the session user's id are skipped without a log message.
                if (userDto.userId == _session.UserId) continue;

                validUsers.Add(userDto);
            }
            
            return validUsers.ToArray();
        }

        /// <summary>
        /// A user is added only when both the cell position and the profile are usable. If the
        /// position fails, the user is skipped before the profile builder is called.
        /// </summary>
        private List<JoinedUserModel> BuildJoinedUserModels(RoomModel roomModel, JoinedUsersDto[] users)
        {
            List<JoinedUserModel> joinedUsers = new List<JoinedUserModel>();

            foreach (JoinedUsersDto userDto in users)
            {
                CellPosition cellPosition = BuildCellPosition(roomModel, userDto);
                if (cellPosition == CellPosition.Empty) continue;

                SocialLiftUserProfileModel profile = _userProfileModelBuilder.BuildBySubProfile(userDto.userId, userDto.profile);
                if (profile == SocialLiftUserProfileModel.Empty) continue;
                
                int onFireStateLevel = 0;
                // A missing on-fire state or a negative level leaves the level at 0. For example,
                // level 3 is kept and -2 becomes 0.
                if(userDto.OnFireState != null && userDto.OnFireState.level >= 0) onFireStateLevel = userDto.OnFireState.level;

                JoinedUserModel joinedUser = new JoinedUserModel(cellPosition, profile, onFireStateLevel);
                joinedUsers.Add(joinedUser);
            }
            
            return joinedUsers;
        }

        /// <summary>
        /// Collects profiles only for users with a null position, which are the same users
        /// BuildCellPosition rejects first, so no user lands in both lists. A user whose position
        /// is present but fails to convert lands in neither list.
        /// </summary>
        private List<SocialLiftUserProfileModel> BuildUserProfileModels(JoinedUsersDto[] users)
        {
            List<SocialLiftUserProfileModel> userProfileModels = new List<SocialLiftUserProfileModel>();

            foreach (JoinedUsersDto userDto in users)
            {
                if (userDto.position == null)
                {
                    SocialLiftUserProfileModel profile = _userProfileModelBuilder.BuildBySubProfile(userDto.userId, userDto.profile);
                    if (profile != SocialLiftUserProfileModel.Empty)
                    {
                        userProfileModels.Add(profile);
                    }
                }                
            }
            
            return userProfileModels;
        }
        
        /// <summary>
        /// Answers CellPosition.Empty with a warning when the position or its type is missing, or
        /// when the type converts to None. Otherwise it asks the room for a cell.
        /// </summary>
        private CellPosition BuildCellPosition(RoomModel roomModel, JoinedUsersDto userDto)
        {
            if (userDto.position == null) 
            {
                Log.Warn("userId == " + userDto.userId + " userDto.position is null."); 
                return CellPosition.Empty;
            }
            if(userDto.position.type.IsNullOrEmpty()) 
            {
                Log.Warn("userId == " + userDto.userId + " userDto.position.type is null.");
                return CellPosition.Empty;
            }
                
            CellContentType contentType = CellPositionTypeConverter.ConvertToEnum(userDto.position.type);

            if (contentType == CellContentType.None)
            {
                Log.Warn("For user " + userDto.userId + " did not find correct contentType.");
                return CellPosition.Empty;
            }
            
            // A negative id asks the room for a random free entry cell. For example, id -1 places
            // the user on any free entry cell, while id 4 asks for cell 4 of the given content
            // type.
            CellPosition cellPosition = userDto.position.id < 0
                ? roomModel.GetRandomFreeEntryCell()
                : roomModel.ToCellPosition(contentType, userDto.position.id);
            
            // An Empty answer from the room is logged as an error but still returned, and the
            // caller then skips the user.
            if (cellPosition == CellPosition.Empty)
            {
                Log.Error("For user " + userDto.userId + " did not find correct CellPosition.");
            }
            
            return cellPosition;
        }
    }
}
