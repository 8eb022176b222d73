/*
 * Sends and receives an array of IconWatermarksPositionsInfo. Each element goes through its own
 * Deserialize or Serialize, so the array maps to an array of dictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts {
	public class IconWatermarksPositionsDto : IFastDeserializable, IFastSerializable {
		public IconWatermarksPositionsInfo[] IconWatermarksPositions;
		
		public void Deserialize(IDictionary<string, object> data) {
			// The value must be exactly IDictionary<string, object>[]; an empty array yields an
			// empty result.
			var array = (IDictionary<string, object>[]) data["IconWatermarksPositions"];
			IconWatermarksPositions = new IconWatermarksPositionsInfo[array.Length];

			for(var i = 0; i < array.Length; i++) {
				var d = new IconWatermarksPositionsInfo();
				d.Deserialize(array[i]);
				IconWatermarksPositions[i] = d;
			}
		}

		public IDictionary<string, object> Serialize() {
			// IconWatermarksPositions must be non-null here; element order is preserved.
			return new Dictionary<string, object> {
				{"IconWatermarksPositions", IconWatermarksPositions.Select(f => f.Serialize()).ToArray()}
			};
		}
	}
}
