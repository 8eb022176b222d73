/*
 * Reports touches that land outside allowed areas. It pairs a rectangular touch filter with a
 * layer's event filter list. Subscribe adds the filter to that list and forwards the filter's
 * outside-touch event as Touched, and Unsubscribe reverses both steps. The factories build the
 * filter either over the whole game screen or over given scene objects, and both use the top
 * layer's filter list.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3;
using SF.Common;

namespace BRITEVEX.Machines.Slots.Games.Common.TouchHandlers {
    public class TouchOutsideAllowedAreasHandler : ITouchOutsideAllowedAreasHandler {
        private readonly RectangularTouchFilter _rectangularTouchFilter;
        private readonly List<AbstractEventFilter> _eventFilters;
        public event Action Touched = () => { };

        public TouchOutsideAllowedAreasHandler(RectangularTouchFilter rectangularTouchFilter, List<AbstractEventFilter> eventFilters) {
            _rectangularTouchFilter = rectangularTouchFilter;
            _eventFilters = eventFilters;
        }

        public static ITouchOutsideAllowedAreasHandler CreateAllScreenTouchHandler(Game game, ContainerNode topLayer,
            ExclusivityState exclusive = ExclusivityState.NonExclusive) {
            return new TouchOutsideAllowedAreasHandler(new RectangularTouchFilter(game, exclusive),
                topLayer.EventFilters);
        }

        public static ITouchOutsideAllowedAreasHandler CreatePartScreenTouchHandler(ContainerNode topLayer, ExclusivityState exclusive, params AbstractNode[] objects) {
            return new TouchOutsideAllowedAreasHandler(
                new RectangularTouchFilter(RectangularTouchFilter.Mode.Objects, "TouchOutsideAllowedAreasHandler",
                    exclusive, objects), topLayer.EventFilters);
        }


        /// <summary>
        /// Each call adds the filter and the handler again, so calls must pair one to one with
        /// Unsubscribe.
        /// </summary>
        public void Subscribe() {
            _rectangularTouchFilter.TouchOutsideAllowedAreas += TouchOutsideOnTouched;
            _eventFilters.Add(_rectangularTouchFilter);
        }

        public void Unsubscribe() {
            _rectangularTouchFilter.TouchOutsideAllowedAreas -= TouchOutsideOnTouched;
            _eventFilters.Remove(_rectangularTouchFilter);
        }

        private void TouchOutsideOnTouched() {
            Touched();
        }
    }
}
