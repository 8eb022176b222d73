/*
 * Debug presenter that lets the Level Map popup's curve be edited by dragging handles on the
 * stage. It adds four circle handles for the curve's control points and two anchor handles as
 * children of the end handles. It also draws vertical yellow guide lines at the popup's scroll and
 * focus X positions. Any handle move writes the positions back into the shared curve model,
 * rebuilds its segments and reapplies the current scroll offset. A debug display line shows the
 * live point coordinates and offset until the view is disposed.
 */
using Monosyne;
using Monosyne.Components.V3;
using Monosyne.Scene.V3;
using SF.Common.DebugArea;
using SF.Common.DebugInfo;
using BRITEVEX.LevelMap.MapPopup;
using BRITEVEX.LevelMap.MapPopup.View;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Util;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.Dev
{
    public class LevelMapCurvePointsDevPresenter : PresenterBase<IPresenterView>
    {
        private readonly LevelMapPopupViewModel _popupViewModel;
        private readonly SegmentedBezierCurve _curveModel;
        private readonly IDebugDisplay _debugDisplay;
        private readonly CircleDraggableNode[] _pts;
        private readonly DebugLine _ptsInfoLine;
        /// <summary>
        /// Offsets between the end handles and the curve points P0 and P3: the blue handles are
        /// placed at point minus anchor, and OnCurveChanged adds the anchor back.
        /// </summary>
        private Vector2D _leftAnchor = new Vector2D(-400, 0);
        private Vector2D _rightAnchor = new Vector2D(400, 0);
        
        public LevelMapCurvePointsDevPresenter(PresenterParameters parameters, Game game, LevelMapPopupViewModel popupViewModel, IDebugDisplay debugDisplay) : base(parameters)
        {
            _popupViewModel = popupViewModel;
            _curveModel = popupViewModel.CurveModel;
            _debugDisplay = debugDisplay;
            // UpdateInfo is the callback that builds this line's text from the curve model.
            _ptsInfoLine = new CustomDebugLine(101, UpdateInfo);
            _debugDisplay.AddLine(_ptsInfoLine);

            // The view is cast with as, so a view of another type leaves popup null and the first
            // P0 access throws NullReferenceException.
            var popup = View as LevelMapPopup;
            // Indices match the curve points: 0 and 3 are blue end handles shifted by the anchors,
            // and 1 and 2 are red inner handles placed at P1 and P2.
            _pts = new CircleDraggableNode[4];
            _pts[0] = new CircleDraggableNode(
                game, 
                popup.P0 - _leftAnchor,
                Monosyne.Color.Blue);
            _pts[1] = new CircleDraggableNode(
                game,
                popup.P1,
                Monosyne.Color.Red);
            _pts[2] = new CircleDraggableNode(
                game,
                popup.P2,
                Monosyne.Color.Red);
            _pts[3] = new CircleDraggableNode(
                game, 
                popup.P3 - _rightAnchor,
                Monosyne.Color.Blue);

            // Moving an anchor handle stores its position as the new offset and recomputes the
            // curve, so dragging it moves the end point while its parent handle stays put.
            var leftAnchor = new CircleDraggableNode(game, _leftAnchor, Monosyne.Color.Red);
            leftAnchor.CircleMoved += () =>
            {
                _leftAnchor = leftAnchor.TransformModel.Position;
                OnCurveChanged();
            };
            _pts[0].AddChild(leftAnchor);

            var rightAnchor = new CircleDraggableNode(game, _rightAnchor, Monosyne.Color.Red);
            rightAnchor.CircleMoved += () =>
            {
                _rightAnchor = rightAnchor.TransformModel.Position;
                OnCurveChanged();
            };
            _pts[3].AddChild(rightAnchor);

            // The anchor handles are not in this array; they reach the stage as children of
            // handles 0 and 3 and are wired through their own lambdas.
            foreach (var pt in _pts)
            {
                popup._stagePlaceholder.AddChild(pt);
                pt.CircleMoved += OnCurveChanged;
            }

            // Each guide line spans Y from -5000 to 5000 at an X read once here, so it does not
            // follow later changes to that popup value.
            var l = new DebugLineNode(game,
                new Vector2D(popup.ScrollStartX, -5000),
                new Vector2D(popup.ScrollStartX, 5000),
                Monosyne.Color.Yellow);
            popup._stagePlaceholder.AddChild(l);
            
            l = new DebugLineNode(game,
                new Vector2D(popup.ScrollFinishX, -5000),
                new Vector2D(popup.ScrollFinishX, 5000),
                Monosyne.Color.Yellow);
            popup._stagePlaceholder.AddChild(l);

            l = new DebugLineNode(game,
                new Vector2D(popup.ProgressFocusX, -5000),
                new Vector2D(popup.ProgressFocusX, 5000),
                Monosyne.Color.Yellow);
            popup._stagePlaceholder.AddChild(l);

            l = new DebugLineNode(game,
                new Vector2D(popup.FinishMapFocusX, -5000),
                new Vector2D(popup.FinishMapFocusX, 5000),
                Monosyne.Color.Yellow);
            popup._stagePlaceholder.AddChild(l);

            l = new DebugLineNode(game,
                new Vector2D(popup.AvatarFocusDistanceX, -5000),
                new Vector2D(popup.AvatarFocusDistanceX, 5000),
                Monosyne.Color.Yellow);
            popup._stagePlaceholder.AddChild(l);
        }
        
        /// <summary>
        /// Reads the shared curve model rather than the handles, so it also reflects values written
        /// there by OnCurveChanged.
        /// </summary>
        private LineWithColor UpdateInfo(float gameTime, DebugColors colors)
        {
            return new LineWithColor($"P0({_curveModel.Points[0].X}, {_curveModel.Points[0].Y}), " +
                                     $"P1({_curveModel.Points[1].X}, {_curveModel.Points[1].Y}), " +
                                     $"P2({_curveModel.Points[2].X}, {_curveModel.Points[2].Y}), " +
                                     $"P3({_curveModel.Points[3].X}, {_curveModel.Points[3].Y}), " +
                                     $"Offset {_popupViewModel.ScrollOffset}",
                                     Monosyne.Color.White);
        }

        private void OnCurveChanged()
        {
            // Example: handle 0 at (0, 100) with the default left anchor (-400, 0) sets P0 to
            // (-400, 100).
            _curveModel.Points[0] = _pts[0].TransformModel.Position + _leftAnchor;
            _curveModel.Points[1] = _pts[1].TransformModel.Position;
            _curveModel.Points[2] = _pts[2].TransformModel.Position;
            _curveModel.Points[3] = _pts[3].TransformModel.Position + _rightAnchor;
            // Segments are rebuilt only after all four points are written, so the rebuild sees one
            // consistent set of points.
            _curveModel.RebuildSegments();
            // Reapplies the current scroll offset unchanged, so that it is applied again after the
            // curve rebuild.
            _popupViewModel.UpdateScrollOffset(_popupViewModel.ScrollOffset);
        }

        protected override void OnViewDispose()
        {
            // Removes the info line that the constructor added to the shared debug display.
            _debugDisplay.RemoveLine(_ptsInfoLine);
            base.OnViewDispose();
        }
    }
}
