/*
 * Each frame, picks which of the view's candidate bounds nodes overlaps the current projection
 * planes rectangle the most, and runs the show action with the same index. The constructor
 * subscribes UpdatePosition to the game's frame pulse and OnViewDispose removes it. GetWorldBounds
 * turns each node's local bounding rectangle into world coordinates before the overlap test.
 */
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.Presenters.Interface;

namespace BRITEVEX.Saga.Tutorial.Presenters
{
    public class SagaTutorialFitterPresenter : PresenterBase<ISagaTutorialFitterView>
    {
        private readonly Game _game;

        public SagaTutorialFitterPresenter(PresenterParameters parameters, Game game) : base(parameters)
        {
            _game = game;
            // This subscription must be matched by the removal in OnViewDispose; otherwise
            // UpdatePosition keeps running every frame against a disposed view.
            _game.FramePulse.FramePulsate += UpdatePosition;
        }

        private void UpdatePosition(float dt)
        {
            var boundsNodes = View.PositionBoundsNodes;
            // Index 0 is the fallback: if no node overlaps at all, every percentage is 0 and index
            // 0 is shown. Because the test is strictly greater, ties keep the earlier index; for
            // percentages 40, 75, 75 the result is 1.
            var maxPositionIndex = 0;
            var positionIntersectionMax = 0d;
            var intersectionRect = default(RectangleF);

            for (var i = 0; i < boundsNodes.Length; i++)
            {
                var bounds = GetWorldBounds(boundsNodes[i]);
                var boundsArea = bounds.Width * bounds.Height;
                var deviceContextPlanes = _game.RenderContext.DeviceContext.ProjectionState.Description.Planes;
                RectangleF.Intersect(ref deviceContextPlanes, ref bounds, ref intersectionRect);
                var intersectionArea = intersectionRect.Width * intersectionRect.Height;
                // The share is floored to a whole percent. A node with zero area gives NaN, which
                // never passes the comparison below.
                var intersectionPercentage = System.Math.Floor(intersectionArea / boundsArea * 100);
                if (intersectionPercentage > positionIntersectionMax)
                {
                    positionIntersectionMax = intersectionPercentage;
                    maxPositionIndex = i;
                }
            }

            // If the view has fewer actions than bounds nodes and a later node wins, no action
            // runs that frame.
            if (maxPositionIndex < View.ShowPositionActions.Length)
            {
                View.ShowPositionActions[maxPositionIndex]();
            }
        }

        /// <summary>
        /// Maps only the top-left and bottom-right corners to world space and takes their
        /// difference as width and height. For a local rect (0,0,100,50) under a scale of 2 and an
        /// offset of (10,20), the result is (10,20,200,100).
        /// </summary>
        private RectangleF GetWorldBounds(AbstractNode boundsNode)
        {
            var originRect = boundsNode.BoundingRect;
            var origin = boundsNode.CalculateLocalToWorld(new Vector2D(originRect.X, originRect.Y));
            var extent = Vector2D.Subtract(boundsNode.CalculateLocalToWorld(new Vector2D(originRect.X + originRect.Width, originRect.Y + originRect.Height)), origin);

            return new RectangleF(origin.X, origin.Y, extent.X, extent.Y);
        }

        protected override void OnViewDispose()
        {
            _game.FramePulse.FramePulsate -= UpdatePosition;
            base.OnViewDispose();
        }
    }
}
