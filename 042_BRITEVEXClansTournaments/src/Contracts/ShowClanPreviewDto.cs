/*
 * Request to show a clan preview. It serializes the clan id and the view context id under their
 * field names as a two-entry dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansTournaments.Contracts
{
    public class ShowClanPreviewDto : IFastSerializable
    {
        public string ClanId;
        public string ViewContextId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(ClanId), ClanId}
                , {nameof(ViewContextId), ViewContextId}
            };
        }
    }
}
