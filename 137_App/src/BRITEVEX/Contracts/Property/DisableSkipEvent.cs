// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.DisableSkipEvent is used here but not held by this program.
// A slot event (dispatched through the slot's event dispatcher) that stops the player from skipping the running animations.
namespace BRITEVEX.Contracts.Property
{
    public class DisableSkipEvent : global::Core.Controllers.Infra.Events.IEvent
    {
    }
}
