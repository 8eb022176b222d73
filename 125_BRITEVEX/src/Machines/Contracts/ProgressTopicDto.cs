/*
 * Send-only contract that puts one topic string under the key Topic.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class ProgressTopicDto : IFastSerializable {
		public string Topic;

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {{"Topic", Topic}};
		}
	}
}
