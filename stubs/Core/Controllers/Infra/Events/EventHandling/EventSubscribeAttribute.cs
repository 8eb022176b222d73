// Stand-in written from the program's callers: Core.Controllers.Infra.Events.EventHandling.EventSubscribeAttribute is used here but not held by this program.

namespace Core.Controllers.Infra.Events.EventHandling
{
    public partial class EventSubscribeAttribute : global::System.Attribute
    {
        public EventSubscribeAttribute() { }
        public EventSubscribeAttribute(global::System.Type arg0, bool arg02) { }
    }
}
