/*
 * Reports an opened gallery by its child context id, serialized as a single-entry dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class GalleryOpenedData : IFastSerializable
    {
        public string ChildContextId;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "ChildContextId", ChildContextId },
        };
    }
}
