/*
 * Names a view context, an album and a set for the request, serialized as a dictionary keyed by
 * field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class OpenShinyWandRequest : IFastSerializable
    {
        public string ViewContextId;
        public int AlbumId;
        public int SetId;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "ViewContextId", ViewContextId },
            { "AlbumId", AlbumId },
            { "SetId", SetId },
        };
    }
}
