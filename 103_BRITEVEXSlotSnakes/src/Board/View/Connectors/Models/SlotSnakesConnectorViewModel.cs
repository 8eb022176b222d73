/*
 * Holds the data for one connector to draw: the begin and end cells that pick its shape, the
 * position it is placed at, and a base draw order; all four are set once in the constructor.
 */
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.BoardGame;

namespace BRITEVEX.SlotSnakes.Board.View.Connectors.Models
{
    public class SlotSnakesConnectorViewModel
    {
        public readonly Cell _beginCell;
        public readonly Cell _endCell;
        public readonly Vector2D _position;
        public readonly int _drawOrder;
        

        public SlotSnakesConnectorViewModel(Cell beginCell, Cell endCell, Vector2D position, int drawOrder)
        {
            _beginCell = beginCell;
            _endCell = endCell;
            _position = position;
            _drawOrder = drawOrder;
        }
    }
}
