// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.EnableSkipEvent is used here but not held by this program.
// A slot event (dispatched through the slot's event dispatcher) that lets the player skip the running animations again.
namespace BRITEVEX.Contracts.Property
{
    public class EnableSkipEvent : global::Core.Controllers.Infra.Events.IEvent
    {
    }
}
