/*
 * Data for drawing one cell: its 1-based number shown as text, its colour index (0 or 1 from
 * RenderCells) and its position.
 */
using System;
using Monosyne;

namespace BRITEVEX.SlotSnakes.Board.View.Cells.Models
{
    public class CellViewModel
    {
        public CellViewModel(int index, int color, Vector2D position)
        {
            Index = index;
            Color = color;
            Position = position;
        }

        public readonly int Index;
        public readonly int Color;
        public readonly Vector2D Position;
    }
}
