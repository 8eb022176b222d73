/*
 * Reads the clan id and view context id for showing a clan preview from an event payload
 * dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ShowClanPreviewDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            ClanId = (string)data["ClanId"];
            ViewContextId = (string)data["ViewContextId"];
        }

        public string ClanId;
        public string ViewContextId;
    }
}
