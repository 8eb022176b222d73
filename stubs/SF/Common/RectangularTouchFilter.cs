// Stand-in for the framework's rectangular touch filter (SF.Common.RectangularTouchFilter): a filter put on a node
// (its EventFilters) that lets touches through only inside the allowed nodes' bounds (or allowed screen rectangles); a touch outside them is
// accepted (kept from the nodes below) and raises TouchOutsideAllowedAreas. The filters are made through
// RectangularTouchFilter.Factory from the container.
using System;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3;

namespace SF.Common
{
    public class RectangularTouchFilter : AbstractEventFilter
    {
        private readonly AbstractNode[] _allowed;
        private readonly Monosyne.Rectangle[] _allowedAreas = new Monosyne.Rectangle[0];

        public RectangularTouchFilter(Mode mode, string name, ExclusivityState exclusivityState, params AbstractNode[] allowed)
        {
            FilterMode = mode;
            Name = name;
            Exclusivity = exclusivityState;
            _allowed = allowed ?? new AbstractNode[0];
        }

        /// <summary>A filter that lets touches through only inside the rectangles (in screen coordinates).</summary>
        public RectangularTouchFilter(Monosyne.Game game, Monosyne.Rectangle[] allowedAreas)
            : this(Mode.Rectangular, null, default(ExclusivityState))
        {
            _allowedAreas = allowedAreas ?? new Monosyne.Rectangle[0];
        }

        /// <summary>
        /// A filter over the whole screen: every touch is outside the (no) allowed areas and raises TouchOutsideAllowedAreas;
        /// the touch is kept from the nodes below only when the filter is exclusive.
        /// </summary>
        public RectangularTouchFilter(Monosyne.Game game, ExclusivityState exclusivityState = ExclusivityState.NonExclusive)
            : this(Mode.Rectangular, null, exclusivityState)
        {
            _passesTouches = exclusivityState == ExclusivityState.NonExclusive;
        }

        // Whether touches outside the allowed areas still reach the nodes below (a non-exclusive whole-screen filter).
        private readonly bool _passesTouches;

        public delegate RectangularTouchFilter Factory(Mode mode, string name, ExclusivityState exclusivityState, params AbstractNode[] allowed);

        public enum Mode
        {
            Rectangular,
            TouchInBlocking,
            /// <summary>Only the allowed nodes take touches, as TouchInBlocking (041's mascot tutorial).</summary>
            Allow = TouchInBlocking,
            BlockOutsideArea,
            Objects
        }

        public Mode FilterMode { get; }

        public string Name { get; }

        public ExclusivityState Exclusivity { get; }

        public event Action TouchOutsideAllowedAreas;

        public override void Handle(Event e)
        {
            if (!(e is AbstractTouchEvent touch) || _allowed.Any(n => n != null && n.IsInPoint(touch.Position)))
                return;
            var position = touch.Position;
            if (_allowedAreas.Any(area => area.Contains(ref position)))
                return;
            if (!_passesTouches)
                touch.Accept();
            if (touch is UpEvent)
                TouchOutsideAllowedAreas?.Invoke();
        }
    }

    public class RectangularTouchFilterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RectangularTouchFilter>().AsSelf().ExternallyOwned();
        }
    }
}
