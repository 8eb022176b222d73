/*
 * Request data holding a user id and a reason string for leaving a room.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Request
{
    public class SocialLiftLeaveRoomDto
    {
        public string userId;
        public string reason;
    }
}
