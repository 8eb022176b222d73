/*
 * Serializes wild item rewards. The outer type wraps each reward's dictionary in one "Rewards"
 * array. Each reward holds its collection set name and its Guid string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class WildItemRewardsDto : IFastSerializable
    {
        public WildItemRewardDto[] Rewards;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"Rewards", Rewards.Select(f => f.Serialize()).ToArray()},
            };
        }
    }

    /// <summary>
    /// One reward entry; Guid is a plain string here and is written unchanged.
    /// </summary>
    public class WildItemRewardDto : IFastSerializable
    {
        public string CollectionSetName;
        public string Guid;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"CollectionSetName", CollectionSetName},
                {"Guid", Guid}
            };
        }
    }
}
