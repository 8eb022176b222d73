/*
 * Wraps a single SocialLiftBoardState so the board can be passed wherever an IDto is expected.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftBoardDto : IDto
    {
        public SocialLiftBoardState boardState;
    }
}
