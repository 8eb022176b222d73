/*
 * Serialize-only payload for the arena-open request. It writes the integer Deeplink, zero unless
 * set, under the key "Deeplink".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Dashes.MachineIcon.Contracts
{
    public class OpenDashesArenaDto : IFastSerializable
    {
        public int Deeplink;
        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            {nameof(Deeplink), Deeplink},
        };
    }
}
