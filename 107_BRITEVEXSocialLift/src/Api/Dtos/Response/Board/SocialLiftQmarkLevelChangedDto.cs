/*
 * A question mark level change for one user, with a needToRestore flag; UserId is PascalCase
 * unlike most fields here.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftQmarkLevelChangedDto : IDto
    {
        public string UserId;
        public SocialLiftBoardQuestionMark questionMark;
        public bool needToRestore;
    }
}
