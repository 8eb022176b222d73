/*
 * A board reward: a type string plus the question mark it relates to, sent as an IDto.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftBoardRewardDto : IDto
    {
        public string type;
        public SocialLiftBoardQuestionMark questionMark;
    }
}
