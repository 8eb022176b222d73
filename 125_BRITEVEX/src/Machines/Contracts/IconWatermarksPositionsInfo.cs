/*
 * Holds one watermark position as a single integer under the key Position; it is the element type
 * of IconWatermarksPositionsDto.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class IconWatermarksPositionsInfo : IFastDeserializable, IFastSerializable {
		public int Position;

		public void Deserialize(IDictionary<string, object> data) {
			Position = (int) data["Position"];
		}

		public IDictionary<string, object> Serialize() {
			return new Dictionary<string, object> {
				{"Position", Position}
			};
		}
	}
}
