/*
 * One user's room progress, sent as an IDto: id, name, a diff, the current progress and a size.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response
{
    public class SocialLiftRoomProgressDto : IDto
    {
        public string userId;
        public string userName;
        public int diff;
        public int currentProgress;
        public int size;
    }
}
