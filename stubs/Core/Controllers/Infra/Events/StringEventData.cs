// Stand-in written from the program's callers: Core.Controllers.Infra.Events.StringEventData is used here but not held by this program.

namespace Core.Controllers.Infra.Events
{
    public partial class StringEventData
    {
        public virtual string Value { get; set; }
    }
}
