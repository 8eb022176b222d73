/*
 * Payload of the BaccaratInit event, which BaccaratRootController subscribes to and passes to
 * BaccaratInfoController.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Baccarat.Contracts
{
    public class BaccaratInitData : IFastDeserializable, IFastSerializable
    {
        public int GameId;
        public int ResId;
        public int Lines;
        public string FeatureId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Each value is unboxed with a direct cast: a missing key throws, and an int key
            // holding another boxed type, such as long, throws InvalidCastException.
            GameId = (int) data["GameId"];
            ResId = (int) data["ResId"];
            Lines = (int) data["Lines"];
            FeatureId = (string) data["FeatureId"];
        }

        /// <summary>The same keys Deserialize reads (machine 491 publishes its Baccarat init with them).</summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                { "GameId", GameId },
                { "ResId", ResId },
                { "Lines", Lines },
                { "FeatureId", FeatureId }
            };
        }
    }
}
