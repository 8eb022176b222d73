/*
 * Draws every board cell with one reused SlotSnakeCellView. For each model in DrawableCellModels
 * it sets the colour, position and number, updates the view under this node's transform, then
 * draws it. A null or empty list draws nothing. The scene owns the cell view and disposes it in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using BRITEVEX.SlotSnakes.Board.View.Cells.Models;

namespace BRITEVEX.SlotSnakes.Board.View.Cells
{
    public class SlotSnakeCellsScene : ControlNode
    {
        private readonly SlotSnakeCellView _cellView;
        private readonly GameTime _time;

        public SlotSnakeCellsScene(Game game, SlotSnakeCellView cell)
            : base(game)
        {
            _cellView = cell;
            DrawableCellModels = new List<CellViewModel>();
            _time = game.GameTime;
        }

        public List<CellViewModel> DrawableCellModels { get; set; }

        public override void Draw(RenderContext renderContext)
        {
            if (DrawableCellModels.IsNullOrEmpty())
            {
                return;
            }

            for (var index = 0; index < DrawableCellModels.Count; index++)
            {
                var cellModel = DrawableCellModels[index];
                // Null entries are skipped so the remaining cells still draw.
                if (cellModel == null) continue;

                _cellView.ChangeColor(cellModel.Color);
                _cellView.TransformModel.Position = DrawableCellModels[index].Position;
                _cellView.SetCellIndex(cellModel.Index);
                // The shared view is updated only after its colour, position and number are set,
                // and then drawn, so each cell renders with its own values.
                _cellView.Update(_time, TransformModel, EmptyModelCollection);
                _cellView.Draw(renderContext);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            DrawableCellModels = new List<CellViewModel>();

            _cellView.Dispose();
        }
    }
}
