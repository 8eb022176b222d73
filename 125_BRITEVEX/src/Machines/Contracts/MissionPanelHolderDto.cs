/*
 * Send-only contract that puts a holder id under the key HolderId.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class MissionPanelHolderDto : IFastSerializable {
		public string HolderId;

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {{"HolderId", HolderId}};
		}
	}
}
