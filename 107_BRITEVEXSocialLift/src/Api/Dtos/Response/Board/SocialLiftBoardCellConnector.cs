/*
 * One link between two board cells, given by start and end cell numbers and a connector type
 * string.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response.Board
{
    public class SocialLiftBoardCellConnector
    {
        public int startCell;
        public int endCell;
        public string connectorType;
    }
}
