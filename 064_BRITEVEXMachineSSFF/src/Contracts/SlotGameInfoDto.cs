/*
 * Wraps one integer game id in a single-entry dictionary keyed "gameId", boxing the int.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.Machine.SSFF.Contracts
{
    public class SlotGameInfoDto : IFastSerializable
    {
        public int gameId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                ["gameId"] = this.gameId
            };
        }
    }
}
