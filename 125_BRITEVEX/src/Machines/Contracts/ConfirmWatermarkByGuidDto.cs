/*
 * Send-only contract that packs two guid strings into a dictionary under keys identical to the
 * lowercase-first field names.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class ConfirmWatermarkByGuidDto : IFastSerializable {
		public string confirmWatermarkGuid;
		public string clientSpinGuid;

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"confirmWatermarkGuid", confirmWatermarkGuid},
				{"clientSpinGuid", clientSpinGuid}
			};
		}
	}
}
