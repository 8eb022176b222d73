// Stand-in written from the program's callers: Core.Controllers.Infra.Events.StringEventData is used here but not held by this program.
// A slot event's data holding one string.

namespace Core.Controllers.Infra.Events
{
    public partial class StringEventData : global::BRITEVEX.SlotEventDispatcher.IEventData
    {
        public virtual string Value { get; set; }
    }
}
