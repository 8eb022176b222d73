// Stand-in written from the program's callers: Core.Controllers.Infra.Events.RetriggerEventContext is used here but not held by this program.

namespace Core.Controllers.Infra.Events
{
    public partial class RetriggerEventContext
    {
        public virtual dynamic Icons { get; set; }
    }
}
