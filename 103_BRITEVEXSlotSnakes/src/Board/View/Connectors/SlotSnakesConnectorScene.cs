/*
 * Draws a list of connectors using one shared SlotSnakesConnectorView instead of one view per
 * connector. For each non-null model in DrawableConnectorModels, Draw sets the view's shape state
 * from the two cells, its position and its draw order, updates it against this node's transform
 * and draws it, then moves on to the next model. The view's state therefore only holds for the
 * model being drawn at that moment. A null list or null entries are skipped.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Scene.V3;
using BRITEVEX.SlotSnakes.Board.View.Connectors.Models;

namespace BRITEVEX.SlotSnakes.Board.View.Connectors
{
    public class SlotSnakesConnectorScene : ControlNode
    {
        private readonly SlotSnakesConnectorView _connectorView;
        private readonly GameTime                _time;

        public SlotSnakesConnectorScene(Game game, SlotSnakesConnectorView connectorView) : base(game)
        {
            _connectorView = connectorView;
            
            DrawableConnectorModels = new List<SlotSnakesConnectorViewModel>();
            // game.GameTime is read once here and passed to every connector update in Draw.
            _time = game.GameTime;
        }

        public List<SlotSnakesConnectorViewModel> DrawableConnectorModels { get; set; }

        public override void Draw(RenderContext renderContext)
        {
            if (DrawableConnectorModels == null)
            {
                return;
            }

            var amount = DrawableConnectorModels.Count;
            for (var i = 0; i < amount; i++)
            {
                var model = DrawableConnectorModels[i];
                if (model == null)
                    continue;

                _connectorView.UpdateByCells(model._beginCell, model._endCell);
                _connectorView.TransformModel.Position = model._position;
                // Adding the index keeps draw orders distinct among models with the same base,
                // e.g. base 10 at indices 0, 1 and 2 gives 10, 11 and 12.
                _connectorView.DrawOrder = model._drawOrder + i;
                // Runs after the state, position and order are set, so the update and the draw
                // that follows use this model's values.
                _connectorView.Update(_time, TransformModel, EmptyModelCollection);
                _connectorView.Draw(renderContext);
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // An empty list replaces the old one, so no model from before disposal is drawn again;
            // the shared view passed to the constructor is then disposed by this scene.
            DrawableConnectorModels = new List<SlotSnakesConnectorViewModel>();
            _connectorView.Dispose();
        }
    }
}
