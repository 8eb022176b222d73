/*
 * Table that reports a touch-up on a row together with the point that was touched. OnPointTouchUp
 * stores the point, and DoIndexTouchUp raises TouchUp with it.
 */
using System;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.View
{
    public class NewsFeedTableNode : TableNode
    {
        public event Action<Index, Point> TouchUp = (_, __) => { };

        private Point _currentTouchPoint;

        public NewsFeedTableNode(Game game, IDataViewBinding binding = null, Int32 capacity = 0)
            : base(game, binding, capacity)
        {
        }

        protected override void OnPointTouchUp(Vector2D point)
        {
            // Stored before base.OnPointTouchUp runs, so the point is already set if that call
            // reaches DoIndexTouchUp.
            Point.FromVector(ref point, out _currentTouchPoint);
            base.OnPointTouchUp(point);
        }

        protected override void DoIndexTouchUp(Index index)
        {
            TouchUp(index, _currentTouchPoint);
        }
    }
}
