// Stand-in for the Monosyne engine's hover event (Monosyne.Events.HoverEvent): a pointer coming over a widget
// (Hover true) or leaving it (Hover false), delivered through the widget's EventOccured.
namespace Monosyne.Events
{
    public class HoverEvent : Event
    {
        public HoverEvent(bool hover) : base(nameof(HoverEvent))
        {
            Hover = hover;
        }

        public bool Hover { get; }
    }
}
