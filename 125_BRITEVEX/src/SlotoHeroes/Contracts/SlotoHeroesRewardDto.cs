/*
 * Reads a single reward key string from the "RewardKey" entry of an event payload.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoHeroes.Contracts
{
    public class SlotoHeroesRewardDto : IFastDeserializable
    {
        public string RewardKey;

        public void Deserialize(IDictionary<string, object> data)
        {
            RewardKey = (string)data["RewardKey"];
        }
    }
}
