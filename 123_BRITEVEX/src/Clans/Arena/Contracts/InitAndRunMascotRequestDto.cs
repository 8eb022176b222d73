/*
 * Builds the payload to start the mascot from four strings: clan id, view type, presentation id
 * and view context id, each stored under its own field name with null kept as null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class InitAndRunMascotRequestDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"ClanId", ClanId},
                {"ViewType", ViewType},
                {"PresentationId", PresentationId},
                {"ViewContextId", ViewContextId},
            };
        }

        public string ClanId;
        public string ViewType;
        public string PresentationId;
        public string ViewContextId;
    }
}
