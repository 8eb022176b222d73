/*
 * Reads the page name of a navigation start from an event dictionary; it deserializes only.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    public class NavigationToPageStartedInfo : IFastDeserializable
    {
        public string PageName;

        public void Deserialize(IDictionary<string, object> data)
        {
            PageName = (string)data[nameof(NavigationToPageStartedInfo.PageName)];
        }
    }
}
