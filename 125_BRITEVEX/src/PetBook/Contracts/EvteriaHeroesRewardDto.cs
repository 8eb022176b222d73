/*
 * Packs the reward key into a one-entry dictionary under "RewardKey" as an outgoing payload.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PetBook.Contracts
{
    public class EvteriaHeroesRewardDto : IFastSerializable
    {
        public string RewardKey;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {"RewardKey", RewardKey},
            };
        }
    }
}
