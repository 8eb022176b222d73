/*
 * Holds what a user receives on joining a room: the user and game ids, the room number, the other
 * users placed on cells and the profiles of users without a cell. It also holds the machine
 * indications, the inactivity interval in milliseconds and the social bonus state. Every field is
 * set once, in the constructor.
 */
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using BRITEVEX.SocialLift.Api.Models.MachineStates;
using BRITEVEX.SocialLift.Api.Models.Profile;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Api.Models.Join
{
    public class SocialLiftUserJoinModel
    {
        public readonly string UserId;
        public readonly string GameId;
        public readonly string RoomNumber;
        
        public readonly JoinedUserModel[] Users;
        public readonly SocialLiftUserProfileModel[] UserProfiles;
        
        public readonly MachineIndication[] MachineIndications;
        /// <summary>
        /// The builder fills this by converting seconds to milliseconds, and uses 30000 when the
        /// response gave 0.
        /// </summary>
        public readonly int UserInactiveIntervalMillisecond;
        public readonly bool BonusActive;
        public readonly string SocialBonusType;
        
        public SocialLiftUserJoinModel(string userId, 
                                       string gameId, 
                                       JoinedUserModel[] users,
                                       SocialLiftUserProfileModel[] userProfiles,
                                       string roomNumber, 
                                       MachineIndication[] machineIndications,
                                       int userInactiveInterval,
                                       bool bonusActive,
                                       string socialBonusType
        )
        {
            UserId = userId;
            GameId = gameId;
            Users = users;
            UserProfiles = userProfiles;
            RoomNumber = roomNumber;
            MachineIndications = machineIndications;
            UserInactiveIntervalMillisecond = userInactiveInterval;
            BonusActive = bonusActive;
            SocialBonusType = socialBonusType;
        }

        public bool IsEmpty { get { return this == Empty; } }
        /// <summary>
        /// Empty uses zero-length arrays rather than null, so loops over its arrays need no null
        /// test. IsEmpty matches only this instance.
        /// </summary>
        public static SocialLiftUserJoinModel Empty = new SocialLiftUserJoinModel(string.Empty, string.Empty, new JoinedUserModel[0], new SocialLiftUserProfileModel[0], string.Empty, new MachineIndication[0], 0, false, string.Empty);
    }

    /// <summary>
    /// One other user placed in the room: the cell they occupy, their profile and their on-fire
    /// level. The builder sets that level to 0 when the response has none or gives a negative one.
    /// </summary>
    public class JoinedUserModel
    {
        public readonly CellPosition Position;
        public readonly SocialLiftUserProfileModel Profile;
        public readonly int OnFireStateLevel;

        public JoinedUserModel(CellPosition position, SocialLiftUserProfileModel profile, int onFireStateLevel)
        {
            Position = position;
            Profile = profile;
            OnFireStateLevel = onFireStateLevel;
        }
    }
}
