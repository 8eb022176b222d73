/*
 * Reads a page name and view context id from an event dictionary; it deserializes only, with no
 * Serialize.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    public class NavigatedToPageInfo : IFastDeserializable
    {
        public string PageName;
        public string ViewContextId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Both keys must be present; a missing one makes the indexer throw.
            PageName = (string) data[nameof(NavigatedToPageInfo.PageName)];
            ViewContextId = (string) data[nameof(NavigatedToPageInfo.ViewContextId)];
        }
    }
}
