/*
 * Sends and receives two independent flags. One says there are no slot activities, the other says
 * the current play is free spins. Both keys are required on read.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class SlotActivitiesDto : IFastDeserializable, IFastSerializable {
		public bool NoSlotActivities;
		public bool IsFreeSpins;

		public void Deserialize(IDictionary<string, object> data) {
			NoSlotActivities = (bool)data["NoSlotActivities"];
			IsFreeSpins = (bool)data["IsFreeSpins"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"NoSlotActivities", NoSlotActivities},
				{"IsFreeSpins", IsFreeSpins}
			};
		}
	}
}
