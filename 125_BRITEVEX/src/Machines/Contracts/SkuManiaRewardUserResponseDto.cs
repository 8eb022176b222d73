/*
 * Sends and receives a single Success flag. Deserialize unboxes it, so a missing or null value
 * throws instead of defaulting to false.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaRewardUserResponseDto : global::EventBus.Events.Data.IFastDeserializable, global::EventBus.Events.Data.IFastSerializable {
		public bool Success;

		public void Deserialize(IDictionary<string, object> data) {
			Success = (bool) data["Success"];
		}
		
		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"Success", Success}
			};
		}
	}
}
