/*
 * Whole-board snapshot: id, pin position, width and height, every question mark and cell
 * connector, and the free-spins-started flag.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftBoardState
    {
        public int boardId;
        public int pinPosition;
        public int width;
        public int height;
        public SocialLiftBoardQuestionMark[] questionMarks;
        public SocialLiftBoardCellConnector[] cellConnectors;
        public bool freeSpinsStarted;
    }
}
