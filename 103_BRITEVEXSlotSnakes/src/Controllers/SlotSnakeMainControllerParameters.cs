/*
 * Holds the initial board handed to the main controller, which reads its free-spin flag on start.
 */
using BRITEVEX.SlotSnakes.Contracts;

namespace BRITEVEX.SlotSnakes.Controllers
{
    public class SlotSnakeMainControllerParameters
    {
        public SlotSnakeBoardData SlotSnakeBoardData;
    }
}
