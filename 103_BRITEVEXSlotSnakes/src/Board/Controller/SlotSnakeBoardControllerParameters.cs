/*
 * Carries the board data, tickable object and user placing that SlotSnakeBoardController reads
 * once, in its constructor.
 */
using BRITEVEX.SlotSnakes.Contracts;
using BRITEVEX.SlotSnakes.Controllers;
using BRITEVEX.SlotSnakes.View;

namespace BRITEVEX.SlotSnakes.Board.Controller
{
  public class SlotSnakeBoardControllerParameters
  {
    public SlotSnakeBoardData SlotSnakeBoardData;
    public SlotSnakeTickableObject SnakeTickableObject;
    public SlotSnakeUserPlacing UserPlacing;
  }
}
