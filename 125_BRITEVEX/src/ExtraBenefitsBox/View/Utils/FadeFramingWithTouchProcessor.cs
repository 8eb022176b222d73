/*
 * Fade processor that also closes when the user touches outside chosen objects. Call
 * SetIgnoredObjects, then ShowWithFade, then SubscribeOnTouch. The filter is built from the
 * ignored objects' rectangles and FadeNode's game, then added to the navigator root's event
 * filters. A touch outside those rectangles runs Close, which unsubscribes, raises FadeTouched and
 * fades out.
 */
using System;
using System.Linq;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Items;
using Monosyne;
using SF.Common;
using BRITEVEX.Arena;

namespace BRITEVEX.ExtraBenefitsBox.View.Utils
{
    public class FadeFramingWithTouchProcessor : FadeFramingProcessor
    {
        /// <summary>
        /// The factory takes the fade parameters and the navigator; the view factory is not among
        /// its arguments.
        /// </summary>
        public delegate FadeFramingWithTouchProcessor Factory(FadeFramingParameters fadeParameters,
            Navigator navigator);

        public event Action FadeTouched = () => { };

        private readonly Navigator _navigator;
        private readonly FadeFramingProcessorViewFactory _viewFactory;
        private RectangularTouchFilter _rectangularTouchFilter;

        private ContainerNode[] _ignoredObjects;

        public FadeFramingWithTouchProcessor(FadeFramingParameters fadeParameters,
            Navigator navigator,
            FadeFramingProcessorViewFactory viewFactory) : base(fadeParameters, viewFactory)
        {
            _navigator = navigator;
            _viewFactory = viewFactory;
        }

        public void SetIgnoredObjects(ContainerNode[] ignoredObjects)
        {
            _ignoredObjects = ignoredObjects;
        }

        public void SubscribeOnTouch()
        {
            if (_rectangularTouchFilter == null)
            {
                // _ignoredObjects and FadeNode must both be set by now, or this throws. Rectangles
                // are captured once, so objects that move later are not tracked until the filter
                // is rebuilt.
                var ignoredRects = _ignoredObjects.Select(GetIgnoredRectangleFromObject).ToArray();

                _rectangularTouchFilter = _viewFactory.CreateRectangularTouchFilter(FadeNode.Game, ignoredRects);

                _rectangularTouchFilter.TouchOutsideAllowedAreas += Close;
            }

            // The Contains check keeps repeated calls from adding the same filter twice.
            if (!_navigator.Root.EventFilters.Contains(_rectangularTouchFilter))
            {
                _navigator.Root.EventFilters.Add(_rectangularTouchFilter);
            }
        }

        public void UnsubscribeFromTouch()
        {
            if (_rectangularTouchFilter != null)
            {
                _rectangularTouchFilter.TouchOutsideAllowedAreas -= Close;
                _navigator.Root.EventFilters.Remove(_rectangularTouchFilter);
                // Clearing the filter makes the next subscribe rebuild it from the objects'
                // current positions.
                _rectangularTouchFilter = null;
            }
        }

        private void Close()
        {
            // Unsubscribing first stops the filter from reacting again while FadeTouched handlers
            // and the fade-out run.
            UnsubscribeFromTouch();
            FadeTouched();
            HideWithFade();
        }

        private Monosyne.Rectangle GetIgnoredRectangleFromObject(ContainerNode node)
        {
            // World position plus the local bounds offset, with the bounds size. Example: world
            // position (100,50) and bounds at (10,5) sized 200x40 give (110,55) sized 200x40.
            // Scale and rotation are not applied.
            return new Monosyne.Rectangle(node.TransformModel.WorldTransform.Position + node.BoundingRect.Position(), node.BoundingRect.Size());
        }
    }
}
