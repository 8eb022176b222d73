// Stand-in for the framework's rectangular touch filter (SF.Common.RectangularTouchFilter): one of a node's event
// filters; a touch put down outside every allowed rectangle (in screen coordinates) raises TouchOutsideAllowedAreas.
using System;
using System.Linq;
using Monosyne;
using Monosyne.Events;
using Monosyne.Events.Filters;

namespace SF.Common
{
    public class RectangularTouchFilter : IEventFilter
    {
        private readonly Rectangle[] _allowedAreas;

        public RectangularTouchFilter(Game game, Rectangle[] allowedAreas)
        {
            _allowedAreas = allowedAreas ?? new Rectangle[0];
        }

        public event Action TouchOutsideAllowedAreas = () => { };

        public void Handle(Event e)
        {
            if (!(e is DownEvent touch))
                return;
            var position = touch.Position;
            if (!_allowedAreas.Any(area => area.Contains(ref position)))
                TouchOutsideAllowedAreas();
        }
    }
}
