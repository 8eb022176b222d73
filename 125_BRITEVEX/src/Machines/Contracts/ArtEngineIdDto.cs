/*
 * Carries a resource tag and a resource path. Both are written to, and read back from, a
 * string-keyed dictionary whose keys match the field names exactly.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class ArtEngineIdDto : IFastDeserializable, IFastSerializable {
		public string ResourceTag;
		public string ResourcePath;

		public void Deserialize(IDictionary<string, object> data) {
			ResourceTag = (string) data["ResourceTag"];
			ResourcePath = (string) data["ResourcePath"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"ResourceTag", ResourceTag},
				{"ResourcePath", ResourcePath}
			};
		}
	}
}
