/*
 * Creates, through the UI factory, the scene nodes that make up the board background. The snake
 * and ladder methods each load a SlotSnakesConnectorView, wrap it in a SlotSnakesConnectorScene
 * and attach it to the given node. AddCells does the same with a SlotSnakeCellView.
 * GetBackgroundSize measures one temporary cell view to size the whole board, and
 * CreateEmptyBackground makes a root node of that size.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.SlotSnakes.Board.Models.Board;
using BRITEVEX.SlotSnakes.Board.View.Cells;
using BRITEVEX.SlotSnakes.Board.View.Connectors;
using XLog;

namespace BRITEVEX.SlotSnakes.Board.View.Board
{
    public class SlotSnakeBoardBackgroundGenerator
    {
        private static readonly Logger Logger = XLog.LogManager.Default.GetLogger(nameof(SlotSnakeBoardBackgroundGenerator));

        private readonly IUIFactory _uiFactory;

        public SlotSnakeBoardBackgroundGenerator(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<SlotSnakesConnectorScene> AddSnakes(ContainerNode background, CancellationToken stopToken, Game game)
        {
            // Differs from AddLadders only in the numeric argument passed to CreateAsync: 1 here,
            // 0 there.
            var connectorsView = await _uiFactory.CreateAsync<SlotSnakesConnectorView,SF.Common.UI.MultiSceneResourceAttribute>(true, 1, stopToken);
            var connectorsConductor = new SlotSnakesConnectorScene(game, connectorsView);

            background.AddChild(connectorsConductor);
            return connectorsConductor;
        }
        public async Task<SlotSnakesConnectorScene> AddLadders(ContainerNode background, CancellationToken stopToken, Game game)
        {
            var connectorsView = await _uiFactory.CreateAsync<SlotSnakesConnectorView,SF.Common.UI.MultiSceneResourceAttribute>(true, 0, stopToken);
            var connectorsConductor = new SlotSnakesConnectorScene(game, connectorsView);

            background.AddChild(connectorsConductor);
            return connectorsConductor;
        }

        public async Task<SlotSnakeCellsScene> AddCells(ContainerNode generatedBackground, CancellationToken stopToken, Game game)
        {
            // The cells scene takes this view and disposes it in its own Dispose.
            var cellView = await _uiFactory.CreateAndInitializeAsync<SlotSnakeCellView>(stopToken);
            var cellsScene = new SlotSnakeCellsScene(game, cellView);
            generatedBackground.AddChild(cellsScene);
            return cellsScene;
        }


        public async Task<Size> GetBackgroundSize(Game game, SlotSnakesBoardModel boardData,CancellationToken stopToken)
        {
            // A temporary cell view is created only to read one cell's bounding rect, and it is
            // disposed before the method returns.
            var cellView = await _uiFactory.CreateAndInitializeAsync<SlotSnakeCellView>(stopToken);
            // On cancellation, or when no view was created, the method returns Size.Empty instead
            // of a board size.
            if (stopToken.IsCancellationRequested)
            {
                Logger.Info("Creating of background was interrupted");
                cellView.DisposeIfNotNull();
                return Size.Empty;
            }
            if (cellView == null)
            {
                Logger.Error("cellView has not created");
                return Size.Empty;
            }
            // Board size is cell size times cell count on each axis: 10 by 10 cells of 64 by 64
            // give 640 by 640.
            var width = boardData.Size.Width * cellView.BoundingRect.Width;
            var height = boardData.Size.Height * cellView.BoundingRect.Height;
            var totalSize = new Size(width, height);
            cellView.DisposeIfNotNull();
            return totalSize;
        }

        public ContainerNode CreateEmptyBackground(Game game, Size bgSize)
        {
            var generatedBackground = new ContainerNode(game);

            // The bounding rect starts at the origin and spans the measured board size.
            generatedBackground.BoundingRect = new Rectangle(0, 0, bgSize.Width, bgSize.Height);
            return generatedBackground;
        }
    }
}
