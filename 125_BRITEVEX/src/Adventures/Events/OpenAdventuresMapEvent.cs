/*
 * Empty IEvent implementation without fields; publishers and handlers match on its type.
 */
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Adventures.Events {
    public class OpenAdventuresMapEvent : IEvent {
    }
}
