/*
 * Sends and receives a machine tracking record: a feature name, a numeric machine id and a
 * free-form Data string, each under a key equal to its field name.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class EventStreamMachineTrackingEventDto : IFastDeserializable, IFastSerializable {
		public string MachineFeatureName;
		public int MachineId;
		public string Data;

		public void Deserialize(IDictionary<string, object> data) {
			MachineFeatureName = (string) data["MachineFeatureName"];
			// The value must be a boxed int; a boxed long or double fails the unboxing cast.
			MachineId = (int) data["MachineId"];
			Data = (string) data["Data"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"MachineFeatureName", MachineFeatureName},
				{"MachineId", MachineId},
				{"Data", Data}
			};
		}
	}
}
