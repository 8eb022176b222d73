/*
 * Send-only contract that puts the item count under the key ItemsAmount.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class FirstFlyIconWatermarkLandedDto : IFastSerializable {
		public int ItemsAmount;
		
		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"ItemsAmount", ItemsAmount}
			};
		}
	}
}
