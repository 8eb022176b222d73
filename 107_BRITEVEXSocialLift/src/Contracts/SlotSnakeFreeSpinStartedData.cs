/*
 * Carries a single free-spins flag, serialized under the key "isFreeSpinsStarted".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeFreeSpinStartedData:IFastSerializable
    {
        public bool isFreeSpinsStarted;
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "isFreeSpinsStarted", isFreeSpinsStarted },
            };
        }
    }
}
