/*
 * Binds the board popup scene to BoardPopup by supplying its background and user-item holders and
 * its top and bottom margin coefficients.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.BoardGame.View;

namespace BRITEVEX.SlotSnakes.Board.View.Board
{
    [SceneResource("SlotSnakesModule/game_0/board/sceneSlotSnakesBoard.object")]
    public class SlotSnakeBoardView : BoardPopup
    {
        protected override float TopMarginCoefficient { get; } = 1.3f;

        protected override float BottomMarginCoefficient { get; } = 8f;

        public WidgetNode _backgroundHolder;
        protected override WidgetNode BackgroundHolder => _backgroundHolder;

        public ControlNode _userItemHolder;
        protected override ControlNode UserItemHolder => _userItemHolder;

        public SlotSnakeBoardView(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            // The holders are found by id before base.InitializeComponents runs. That way the
            // overridden BackgroundHolder and UserItemHolder are already set if the base
            // initialization reads them.
            _backgroundHolder = _sceneObject.FindById<WidgetNode>("BackgroundHolder");
            _userItemHolder = _sceneObject.FindById<ControlNode>("UserItemHolder");
            base.InitializeComponents();
        }
    }
}
