/*
 * Serializes whether the clan lobby is open as a one-entry dictionary with the bool boxed under
 * "IsOpened".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class IsClanLobbyOpenedResponseDto : IFastSerializable
    {
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"IsOpened", IsOpened}
            };
        }

        public bool IsOpened;
    }
}
