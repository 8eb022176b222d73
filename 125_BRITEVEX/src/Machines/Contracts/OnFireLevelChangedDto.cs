/*
 * Receive-only contract that reads a user id and an integer level; both keys must be present.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class OnFireLevelChangedDto : IFastDeserializable {
		public string UserId;
		public int Level;

        public void Deserialize(IDictionary<string, object> data) {
			 UserId = (string)data["UserId"];
			 Level = (int)data["Level"];
        }
    }
}
