/*
 * Enumerates the two kinds of cell connector: snake and ladder.
 */
namespace BRITEVEX.SlotSnakes.Board.Models
{
  public enum CellConnectorType
  {
    SNAKE,
    LADDER
  }
}
