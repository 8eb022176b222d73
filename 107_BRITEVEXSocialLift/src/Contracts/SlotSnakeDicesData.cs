/*
 * Carries two dice results and their total as three integer entries.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeDicesData : IFastSerializable
    {
        public int firstDiceResult;
        public int secondDiceResult;
        /// <summary>
        /// total is sent exactly as stored. Serialize neither computes it nor checks it against the
        /// two dice, so dice of 3 and 4 are not turned into 7 here.
        /// </summary>
        public int total;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "firstDiceResult", firstDiceResult },
                { "secondDiceResult", secondDiceResult },
                { "total", total },
            };
        }
    }
}
