/*
 * Carries a single roll time in seconds, serialized under the key "timeToRollInSec".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeDicesTimeData:IFastSerializable
    {
        public int timeToRollInSec;
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "timeToRollInSec", timeToRollInSec },
            };
        }
    }
}
