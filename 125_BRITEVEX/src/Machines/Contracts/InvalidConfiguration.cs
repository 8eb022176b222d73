/*
 * Sends and receives a single watermarkKey string. Its dictionary key is lowercase-first, matching
 * the field name rather than the PascalCase keys used elsewhere.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class InvalidConfiguration : IFastDeserializable, IFastSerializable {
		public string watermarkKey;
		
		public void Deserialize(IDictionary<string, object> data) {
			watermarkKey = (string) data["watermarkKey"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"watermarkKey", watermarkKey}
			};
		}
	}
}
