/*
 * Carries the dice rolling countdown as a whole number of seconds.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response.DIces
{
    public class DicesRollingTimerDto : IDto
    {
        public int timeToRollInSec;
    }
}
