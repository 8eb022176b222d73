/*
 * Packs the win type string into a one-entry event dictionary under the key WinType.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class UserGotBigMegaWinDto : IFastSerializable
    {
        public string WinType;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"WinType", WinType}
            };
        }
    }
}
