// Stand-in written from the program's callers: Core.Controllers.Infra.Events.EventHandling.MedusaEventDispatcherComponent is used here but not held by this program.

namespace Core.Controllers.Infra.Events.EventHandling
{
    public partial class MedusaEventDispatcherComponent
    {
    }
}
