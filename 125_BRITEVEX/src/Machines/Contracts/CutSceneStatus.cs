/*
 * Sends and receives a single flag telling whether a cut scene is in progress.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class CutSceneStatus : IFastDeserializable, IFastSerializable {
		public bool InProgress;

		public void Deserialize(IDictionary<string, object> data) {
			// Unboxing throws if the key is absent, the value is null, or the value is not a bool.
			InProgress = (bool) data["InProgress"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"InProgress", InProgress}
			};
		}
	}
}
