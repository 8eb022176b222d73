/*
 * Serializes the view context id for the mascot error popup as a one-entry payload dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ShowMascotErrorPopupDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"ViewContextId", ViewContextId}
            };
        }

        public string ViewContextId;
    }
}
