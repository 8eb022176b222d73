/*
 * Receive-only contract holding an asset id and a machine id, both integers; it is the element
 * type of SkuManiaMachinesDto.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SkuManiaMachineData : IFastDeserializable {
		public int AssetId;
		public int MachineId;

		public void Deserialize(IDictionary<string, object> data) {
			AssetId = (int) data["AssetId"];
			MachineId = (int) data["MachineId"];
		}	
	}
}
