/*
 * Sends and receives one machine id under the key MachineId; Deserialize reads back exactly what
 * Serialize writes.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaConfigurationRequestDto : global::EventBus.Events.Data.IFastDeserializable, global::EventBus.Events.Data.IFastSerializable {
		public int MachineId;

		public void Deserialize(IDictionary<string, object> data) {
			// The value must be a boxed int.
			MachineId = (int) data["MachineId"];
		}
		
		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"MachineId", MachineId}
			};
		}
	}
}
