/*
 * Serializes a mascot holder id together with a presentation id into a payload dictionary keyed by
 * the field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class UpdateMascotHolderDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"HolderId", HolderId},
                {"PresentationId", PresentationId},
            };
        }

        public string HolderId;
        public string PresentationId;
    }
}
