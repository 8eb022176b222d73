/*
 * Event payload naming the page a navigation is starting toward, serialized under the key
 * PageName.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PlayerProfile.Contracts
{
    public class NavigationToPageStartedInfo : IFastSerializable
    {
        public string PageName = default;

        public IDictionary<string, object> Serialize()
        {
            var payload = new Dictionary<string, object>();
            payload["PageName"] = PageName;

            return payload;
        }
    }
}
