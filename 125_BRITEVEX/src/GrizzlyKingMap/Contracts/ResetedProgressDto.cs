using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.GrizzlyKingMap.Contracts
{
    public class ResetedProgressDto : IFastSerializable, IFastDeserializable
    {
        public string ProgressKey;

        // implementations of interface
        public System.Collections.Generic.IDictionary<string, object> Serialize()
        {
            // The key name must match what ProgressStatusDto reads back as "ProgressKey".
            return new Dictionary<string, object> {
                            { "ProgressKey", ProgressKey } };
        }

        // The machine's map component reads the request back on its side of the bus.
        public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
        {
            ProgressKey = (string)data["ProgressKey"];
        }
    }
}
