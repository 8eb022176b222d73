// Stand-in for the Monosyne engine's long touch: a press held in place on a widget (the clan search field pastes on it).
namespace Monosyne.Events
{
    public class LongTouchEvent : AbstractTouchEvent
    {
    }
}
