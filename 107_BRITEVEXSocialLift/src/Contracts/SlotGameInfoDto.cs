/*
 * Outgoing payload that Serialize writes as a one-entry dictionary, keyed by the lower-case field
 * name gameId.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotGameInfoDto : IFastSerializable
    {
        public int gameId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {nameof(gameId), gameId},
            };
        }
    }
}
