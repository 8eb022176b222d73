/*
 * Builds and drives the board background: cell squares, ladders and snakes, each drawn by its own
 * scene node. Callers set the position calculator with Init, get the pixel size with
 * GetBackgroundSize, create the root with CreateEmptyBackground and then await FillBackground to
 * attach the three scenes. Only after these steps can RenderCells, RenderLadders and RenderSnakes
 * hand the scenes view models. Clean empties those models but keeps the scenes; Dispose detaches
 * the scenes and disposes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.BoardGame;
using BRITEVEX.SlotSnakes.Board.Models.Board;
using BRITEVEX.SlotSnakes.Board.View.Cells;
using BRITEVEX.SlotSnakes.Board.View.Cells.Models;
using BRITEVEX.SlotSnakes.Board.View.Connectors;
using BRITEVEX.SlotSnakes.Board.View.Connectors.Models;
using XLog;

namespace BRITEVEX.SlotSnakes.Board.View.Board
{
    public class SlotSnakeBackgroundAnimation : IDisposable
    {
        private static readonly Logger Logger = XLog.LogManager.Default.GetLogger(nameof(SlotSnakeBackgroundAnimation));

        private readonly Game _game;

        private readonly SlotSnakeBoardBackgroundGenerator _boardBackgroundGenerator;

        /// <summary>
        /// These three scenes stay null until FillBackground has finished. Every Render method and
        /// Clean dereferences them.
        /// </summary>
        private SlotSnakesConnectorScene _ladderConnectorScene;
        private SlotSnakesConnectorScene _snakesConnectorScene;
        private SlotSnakeCellsScene _cellsScene;
        private ContainerNode _background;
        /// <summary>
        /// Maps 1-based cell numbers to board positions; Init sets it, and every Render method
        /// needs it.
        /// </summary>
        private BoardPositionCalculator _positionCalculator;

        public SlotSnakeBackgroundAnimation(IUIFactory uiFactory, Game game)
        {
            _game = game;
            _boardBackgroundGenerator = new SlotSnakeBoardBackgroundGenerator(uiFactory);
        }

        public void Init(BoardPositionCalculator positionCalculator)
        {
            _positionCalculator = positionCalculator;
        }

        private async Task AddConnectors(ContainerNode background, CancellationToken token)
        {
            // Ladders are awaited and attached before snakes, so the ladder scene is the earlier
            // child of the connectors holder.
            _ladderConnectorScene = await _boardBackgroundGenerator.AddLadders(background, token, _game);
            _snakesConnectorScene = await _boardBackgroundGenerator.AddSnakes(background, token, _game);
        }

        private async Task AddCells(ContainerNode background, CancellationToken token)
        {
            _cellsScene = await _boardBackgroundGenerator.AddCells(background, token, _game);

            // By this point the scene is already assigned and attached, so cancellation here only
            // logs.
            if (token.IsCancellationRequested)
            {
                Logger.Info("Generating of background was interrupted");
                return;
            }
        }

        public void RenderCells()
        {
            var cellModels = new List<CellViewModel>();
            for (var i = 1; i <= _positionCalculator.MaxCellNumber; ++i)
            {
                // Alternates 1 and 0 along the cells: cell 1 gets 1 and cell 2 gets 0. The cell
                // view turns the value into state square_1 or square_0.
                var color = i%2;
                var cellPosition = _positionCalculator.GetPosition(i);
                var cellModel = new CellViewModel(i, color, cellPosition);
                cellModels.Add(cellModel);
            }

            _cellsScene.DrawableCellModels = cellModels;
        }

        public void Clean()
        {
            _cellsScene.DrawableCellModels = new List<CellViewModel>();
            _ladderConnectorScene.DrawableConnectorModels = new List<SlotSnakesConnectorViewModel>();
            _snakesConnectorScene.DrawableConnectorModels = new List<SlotSnakesConnectorViewModel>();
        }

        public async Task<Size> GetBackgroundSize(Game game, SlotSnakesBoardModel boardModel, CancellationToken disposeToken)
        {
            return await _boardBackgroundGenerator.GetBackgroundSize(_game, boardModel, disposeToken);
        }

        public ContainerNode CreateEmptyBackground(Game game, Size bgSize)
        {
            _background = _boardBackgroundGenerator.CreateEmptyBackground(game, bgSize);
            return _background;
        }

        /// <summary>
        /// CreateEmptyBackground must run first, because both holders are added to _background.
        /// Cells and connectors load at the same time and both are awaited; cellsHolder is added
        /// before connectorsHolder.
        /// </summary>
        public async Task FillBackground(CancellationToken disposeToken)
        {
            {
                var cellsHolder = new ContainerNode(_game) {Id = "cellsHolder"};
                _background.AddChild(cellsHolder);
                var connectorsHolder = new ContainerNode(_game) {Id = "connectorsHolder"};
                _background.AddChild(connectorsHolder);
                var addCellsTask = AddCells(cellsHolder, disposeToken);
                var addConnectorsTask = AddConnectors(connectorsHolder, disposeToken);
                await Task.WhenAll(addCellsTask, addConnectorsTask);
            }
        }

        /// <summary>
        /// Each ladder model runs from its start cell to its end cell and is placed at the start
        /// cell. Validated ladders start at or below their end, so the lower cell comes first.
        /// </summary>
        public void RenderLadders(SlotSnakesBoardModel boardModel)
        {
            var renderLaddersModels = new List<SlotSnakesConnectorViewModel>();
            foreach (var ladderModel in boardModel.Ladders)
            {
                var startLadderCell = _positionCalculator.ConvertToCell(ladderModel.startCell);
                var endLadderCell = _positionCalculator.ConvertToCell(ladderModel.endCell);
                var ladderPosition = _positionCalculator.GetPosition(ladderModel.startCell);
                var ladderModels = new SlotSnakesConnectorViewModel(startLadderCell, endLadderCell, ladderPosition, 500);
                renderLaddersModels.Add(ladderModels);
            }
            _ladderConnectorScene.DrawableConnectorModels = renderLaddersModels;
        }
        public void RenderSnakes(SlotSnakesBoardModel boardModel)
        {
            var renderSnakesModels = new List<SlotSnakesConnectorViewModel>();
            // Snakes are ordered by start cell. Unlike ladders, each is passed end cell first and
            // placed at its end cell. Example: a snake from 40 to 12 gives a model from cell 12 to
            // cell 40, placed at cell 12, the same lower-first order ladders use.
            foreach (var snakeModel in boardModel.Snakes.OrderBy(el=>el.startCell).ToList())
            {
                var endSnakeCell = _positionCalculator.ConvertToCell(snakeModel.endCell);
                var startSnakeCell = _positionCalculator.ConvertToCell(snakeModel.startCell);
                var snakeLadderPosition = _positionCalculator.GetPosition(snakeModel.endCell);
                var ladderModels = new SlotSnakesConnectorViewModel(endSnakeCell, startSnakeCell, snakeLadderPosition, 1000);
                renderSnakesModels.Add(ladderModels);
            }
            _snakesConnectorScene.DrawableConnectorModels = renderSnakesModels;
        }

        public void Dispose()
        {
            // Each scene is detached and disposed only when it exists and its parent is a
            // ContainerNode.
            if (_snakesConnectorScene != null && _snakesConnectorScene.Parent is ContainerNode snakes)
            {
                snakes.RemoveChild(_snakesConnectorScene);
                _snakesConnectorScene.DisposeIfNotNull();
            }

            if (_ladderConnectorScene != null && _ladderConnectorScene.Parent is ContainerNode ladders)
            {
                ladders.RemoveChild(_ladderConnectorScene);
                _ladderConnectorScene.DisposeIfNotNull();
            }

            if (_cellsScene != null && _cellsScene.Parent is ContainerNode cells)
            {
                cells.RemoveChild(_cellsScene);
                _cellsScene.DisposeIfNotNull();
            }
        }
    }
}
