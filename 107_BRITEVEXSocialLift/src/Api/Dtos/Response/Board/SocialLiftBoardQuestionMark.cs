/*
 * A board question mark, given by an integer position and an integer level.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftBoardQuestionMark
    {
        public int position;
        public int level;
    }
}
