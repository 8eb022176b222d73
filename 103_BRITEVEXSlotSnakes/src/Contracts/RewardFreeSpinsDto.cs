/*
 * Carries a free-spin reward (spin count, total bet value and mode id) and flattens it into a
 * dictionary whose keys match the field names.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class RewardFreeSpinsDto : IFastSerializable
    {
        [NotNull]
        public int Count;
        [NotNull]
        public double TotalBetValue;
        [NotNull]
        public int ModeId;
        
        /// <summary>
        /// Values are boxed as int, double and int, so a reader must unbox them as exactly those
        /// types.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "Count", Count },
                { "TotalBetValue", TotalBetValue },
                { "ModeId", ModeId }
            };
        }
    }
}
