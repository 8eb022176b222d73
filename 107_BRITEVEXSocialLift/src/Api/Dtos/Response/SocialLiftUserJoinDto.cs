/*
 * Join response naming the user, game and room, with bonus state, bonus type, machine states and
 * the inactivity interval in seconds, plus every user present; JoinedUsersDto bundles each user's
 * position, profile and on-fire state by reusing the position, profile and on-fire DTOs.
 */
using BRITEVEX.SocialLift.Api.Dtos.Response.MachineStates;
using BRITEVEX.SocialLift.Api.Dtos.Response.Profile;

namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftUserJoinDto
    {
        public string userId;
        public string gameId;
        public string roomNumber;
        public bool bonusActive;
        public JoinedUsersDto[] users;
        public MachineStateDto[] machineStates;
        public int userInactiveIntervalInSec;
        public string socialBonusType;
    }
    public class JoinedUsersDto
    {
        public string userId;
        public SocialLiftUserPositionDto position;
        public SocialLiftUserProfileSubDto profile;
        public SocialLiftUserOnFireStateDto OnFireState;
    }
}
