/*
 * Event payload naming the page that was reached and its view context id. Both are serialized into
 * a dictionary under keys equal to the field names, and both default to null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PlayerProfile.Contracts
{
    public class NavigatedToPageInfo : IFastSerializable
    {
        public string PageName = default;
        public string ViewContextId = default;

        public IDictionary<string, object> Serialize()
        {
            var payload = new Dictionary<string, object>();
            payload["PageName"] = PageName;
            payload["ViewContextId"] = ViewContextId;

            return payload;
        }
    }
}
