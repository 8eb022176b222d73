/*
 * Wraps the square scene for a single board cell. It exposes the number text and a state machine
 * that switches the square's colour state.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using XLog;

namespace BRITEVEX.SlotSnakes.Board.View.Cells
{
    [SF.Common.UI.SceneResource("SlotSnakesModule/game_0/items/sceneSquare.object")]
    public class SlotSnakeCellView: SF.Common.UI.UIControlV3
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger(nameof(SlotSnakeCellView));

        public ControlNode _squares;
       
        public BitmapTextNode _txtStep;

        public SlotSnakeCellView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public void SetCellIndex(int cellIndex)
        {
            _txtStep.ChangeText(cellIndex.ToString());
        }

        public void ChangeColor(int cellColor)
        {
            // Colour 1 maps to state square_1. An index with no matching state only logs a warning
            // and leaves the current state in place.
            var stateId = $"square_{cellColor}";
            if (_squares.StateMachine.FindStateById(stateId) == null)
            {
                Log.Warn($"There are no state with id: {stateId}");
                return;
            }

            _squares.PostStateMachineEvent(stateId);
        }

        /// <summary>
        /// These shortcuts post the two colour states directly, without the existence check that
        /// ChangeColor does.
        /// </summary>
        public void Squares_Square0() => _squares.PostStateMachineEvent("square_0");

        public void Squares_Square1() => _squares.PostStateMachineEvent("square_1");

        protected override void InitializeComponents()
        {
            _squares = _sceneObject.FindById<ControlNode>("squares");
            // The text node is searched inside _squares, so _squares has to be found first.
            _txtStep = _squares.FindById<BitmapTextNode>("txtStep");
            base.InitializeComponents();
        }
    }
}
