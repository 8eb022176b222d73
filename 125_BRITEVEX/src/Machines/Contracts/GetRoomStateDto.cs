/*
 * Send-only request that carries one machine id under the key MachineId.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
	public class GetRoomStateDto : IFastSerializable {
		public int MachineId;

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {{"MachineId", MachineId}};
		}
	}
}
