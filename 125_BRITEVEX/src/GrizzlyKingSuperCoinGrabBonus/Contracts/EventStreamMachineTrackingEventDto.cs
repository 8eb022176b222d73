/*
 * Holds a tracking event in three fields and converts them to and from a string-keyed dictionary
 * under the same three keys. The data builder fills it and publishes it on the event bus.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.GrizzlyKingSuperCoinGrabBonus.Contracts {
    public class EventStreamMachineTrackingEventDto : IFastDeserializable, IFastSerializable {
        public string MachineFeatureName;
        public int MachineId;
        public string Data;

        /// <summary>
        /// Each cast throws if its key is missing or holds another type, for example a boxed long
        /// under MachineId.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data) {
            MachineFeatureName = (string) data["MachineFeatureName"];
            MachineId = (int) data["MachineId"];
            Data = (string) data["Data"];
        }

        public IDictionary<string, object> Serialize() {
            return new Dictionary<string, object> {
                {"MachineFeatureName", MachineFeatureName},
                {"MachineId", MachineId},
                {"Data", Data},
            };
        }
    }
}
