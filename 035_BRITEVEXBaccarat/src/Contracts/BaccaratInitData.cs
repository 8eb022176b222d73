using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Baccarat.Contracts
{
    /// <summary>
    /// Filled from event bus data; each key must be present with the exact boxed type, or the cast
    /// throws.
    /// </summary>
    public class BaccaratInitData : IFastDeserializable
    {
        public int GameId;
        public int ResId;
        public int Lines;
        public string FeatureId;

        public void Deserialize(IDictionary<string, object> data)
        {
            GameId = (int) data["GameId"];
            ResId = (int) data["ResId"];
            Lines = (int) data["Lines"];
            FeatureId = (string) data["FeatureId"];
        }
    }
}
