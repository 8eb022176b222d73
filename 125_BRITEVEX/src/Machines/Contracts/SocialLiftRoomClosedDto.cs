/*
 * Receive-only record with an integer Result and the machine id; both must arrive as boxed ints.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SocialLiftRoomClosedDto : IFastDeserializable {
		public int Result;
		public int MachineId;
		public void Deserialize(IDictionary<string, object> data) {
			Result = (int) data["Result"];
			MachineId = (int) data["MachineId"];
		}
	}
}
