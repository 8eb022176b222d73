/*
 * Send-only request that sends a launch source string and a machine id under keys equal to the
 * field names.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Contracts {
	public class SocialLiftOpenRoomDto : global::EventBus.Events.Data.IFastSerializable {

		public string LaunchSource;
		public int MachineId;

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"LaunchSource", LaunchSource},
				{"MachineId", MachineId}
			};
		}
	}
}
