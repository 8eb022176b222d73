/*
 * Sent as an IDto to carry only the free-spins-started flag.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftFreeSpinStartedDto : IDto
    {
        public bool freeSpinsStarted;
    }
}
