/*
 * Moves a tutorial element to whichever of several anchor nodes is most visible on screen. Init
 * subscribes to the game's frame pulse only when the view has bound nodes. Each frame, the visible
 * fraction of every bound node's world rectangle is measured against the projection rectangle, and
 * the show action at the index of the largest fraction is invoked. Dispose unsubscribes from the
 * frame pulse.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Tutorial.Api.Handler.View;
using BRITEVEX.Tutorial.Handler.Presenter.Base;

namespace BRITEVEX.Tutorial.Handler.Presenter.Additional
{
    public class TutorialFitterPresenter : TutorialPresenterWithViewBase<IFittedTutorial>
    {
        private readonly Game _game;

        public TutorialFitterPresenter(IFittedTutorial view, Game game) 
            : base(view)
        {
            _game = game;
        }

        public override void Init()
        {
            if (View.FitterBoundNodes.Length > 0)
            {
                // Removing before adding keeps a repeated Init from registering the handler twice.
                _game.FramePulse.FramePulsate -= UpdateFitterPosition;
                _game.FramePulse.FramePulsate += UpdateFitterPosition;
            }
        }

        private void UpdateFitterPosition(float obj)
        {
            // Index 0 is the default, so if no node is visible at all the first position is shown.
            var showIndex = 0;
            var maxPart = 0d;
            for (var i = 0; i < View.FitterBoundNodes.Length; i++)
            {
                var curNode = View.FitterBoundNodes[i];
                var bounds = GetWorldBounds(curNode);
                var area = bounds.Width * bounds.Height;
                // The projection's planes rectangle is used as the screen area in world space.
                var screen = _game.RenderContext.DeviceContext.ProjectionState.Description.Planes;
                var visible = default(RectangleF);
                RectangleF.Intersect(ref screen, ref bounds, ref visible);
                // Example: world bounds 200×100 (area 20000) with a 100×100 part on screen give
                // 0.5; a node with 0.8 visible would then win.
                var part = visible.Width * visible.Height / area;
                if (part > maxPart)
                {
                    maxPart = part;
                    showIndex = i;
                }
            }
            // A node index with no matching show action is ignored.
            if (showIndex < View.FitterShowPosition.Length)
            {
                View.FitterShowPosition[showIndex].Invoke();
            }
        }

        /// <summary>
        /// Transforms the local top-left and bottom-right corners to world space and uses their
        /// difference as the size; a local rect (10, 20, 30, 40) maps the points (10, 20) and (40,
        /// 60).
        /// </summary>
        private RectangleF GetWorldBounds(AbstractNode boundsNode)
        {
            Rectangle graphBounds = boundsNode.BoundingRect;
            var buttonTopLeft = boundsNode.CalculateLocalToWorld(new Vector2D((float)graphBounds.X, (float)graphBounds.Y));
            var buttonSize = Vector2D.Subtract(
                boundsNode.CalculateLocalToWorld(
                    new Vector2D((float)(graphBounds.X + graphBounds.Width), (float)(graphBounds.Y + graphBounds.Height))),
                buttonTopLeft);
            return new RectangleF(buttonTopLeft.X, buttonTopLeft.Y, buttonSize.X, buttonSize.Y);
        }

        public override void Dispose()
        {
            _game.FramePulse.FramePulsate -= UpdateFitterPosition;
        }
    }
}
