/*
 * Carries a view type and an error flag, serialized into a two-entry dictionary keyed by the field
 * names for the event bus.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    public class MascotCompletedDto : IFastSerializable
    {
        public string ViewType;
        public bool WithError;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> {{"ViewType", ViewType}, {"WithError", WithError}};
        }
    }
}
