/*
 * Reports a pin move as the previous and new pin positions, one connector and an array of question
 * marks, sent as an IDto.
 */
using SF.Common.Dto;

namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftBoardPinMovedDto : IDto
    {
        public int previousPinPosition;
        public int newPinPosition;
        public SocialLiftBoardCellConnector connector;
        public SocialLiftBoardQuestionMark[] questionMarks;
    }
}
